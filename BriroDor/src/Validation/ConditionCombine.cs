/*
 * Holds two values; And has value 0, so default(ConditionCombine) is And.
 */
namespace BriroDor.Validation
{
    public enum ConditionCombine
    {
        And,
        Or
    }

}
