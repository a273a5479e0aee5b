/*
 * Base for criteria that compare one field with one value; it adds Value to the field name kept by
 * its base.
 */
namespace Id.Common.Query.Criteria
{
    public abstract class AbstractComparisonCriterion : AbstractFieldCriterion
    {
        public object? Value { get; set; }

        protected AbstractComparisonCriterion() : base()
        {
        }

        protected AbstractComparisonCriterion(string? field, object? val) : base(field)
        {
            Value = val;
        }
    }
}
