/*
 * Range criterion that keeps the lower bound in Value and the upper bound in Value2, and hands
 * itself to the visitor as a single node.
 */
namespace Id.Common.Query.Criteria
{
    public class Between : AbstractComparisonCriterion
    {
        public object? Value2 { get; set; }
        public Between() : this(null, null, null)
        {
        }

        public Between(string? field, object? val, object? val2) : base(field, val)
        {
            Value2 = val2;
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
