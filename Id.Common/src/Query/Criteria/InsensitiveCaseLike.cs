/*
 * Variant of Like that overrides Accept, so the visitor call receives this instance typed as
 * InsensitiveCaseLike instead of Like.
 */
namespace Id.Common.Query.Criteria
{
    public class InsensitiveCaseLike : Like
    {
        public InsensitiveCaseLike() : this(null, null)
        {
        }

        public InsensitiveCaseLike(string? field, object? value) : base(field, value)
        {
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
