namespace Id.Common.Query.Criteria
{
    /// <summary>
    /// A condition given as text in the query language of the visitor.
    /// </summary>
    public class RawCriterion : AbstractCriterion
    {
        public string Text { get; set; }

        public RawCriterion(string text)
        {
            Text = text;
        }

        public override void Accept(IQueryCriterionVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
