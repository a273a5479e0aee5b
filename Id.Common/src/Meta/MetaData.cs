using System.Collections.Generic;
using System.Linq;

namespace Id.Common.Meta
{
    /// <summary>
    /// The fields of a data class, exposed by the class through a public static Meta property.
    /// </summary>
    public class MetaData
    {
        public IList<Field> Fields { get; }

        public MetaData(params Field[] fields)
        {
            Fields = new List<Field>(fields);
        }

        public IEnumerable<Field> GetFieldsByType(AssociationKind kind)
        {
            return Fields.Where(f => f.Association == kind);
        }
    }
}
