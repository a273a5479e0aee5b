/*
 * Names the two ends of a text fusion: start and end.
 */
namespace CalreRex.Info.Business.Base
{
    public enum FusionTextType
    {
        StartText,
        EndText
    }
}
