namespace Id.Common.Query.Criteria
{
    /// <summary>
    /// Every child is visited in order between StartVisitOr and EndVisitOr.
    /// </summary>
    public class Or : AbstractCompositeCriterion
    {
        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.StartVisitOr(this);
            foreach (var c in Criteria)
            {
                c.Accept(visitor);
            }
            visitor.EndVisitOr(this);
        }
    }
}
