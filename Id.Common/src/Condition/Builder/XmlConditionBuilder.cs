using System.Collections.Generic;

namespace Id.Common.Condition.Builder
{
    /// <summary>
    /// condition builder intended for xml sources, currently builds an empty list of conditions
    /// </summary>
    /// <since>1.0</since>
    public class XmlConditionBuilder<T> : IConditionBuilder<T>
    {
        public XmlConditionBuilder() { }

        public IList<IEvaluable<T>> Build()
        {
            // Always returns a new, empty list.
            return new List<IEvaluable<T>>();
        }
    }
}
