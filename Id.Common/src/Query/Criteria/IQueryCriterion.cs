namespace Id.Common.Query.Criteria
{
    /// <summary>
    /// A node of a criteria tree; visitors turn the tree into a query.
    /// </summary>
    public interface IQueryCriterion
    {
        void Accept(IQueryCriterionVisitor visitor);
    }
}
