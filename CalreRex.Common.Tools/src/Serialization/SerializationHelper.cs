using System.Collections.Generic;

using Id.Common.Introspection;

namespace CalreRex.Common.Tools.Serialization
{
    /// <summary>
    /// Helper pour la serialization
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// Permet d'obtenir le nom des proprietes de serialization à partir de la definition du type.
        /// </summary>
        /// <param name="type">Le type à traiter</param>
        /// <returns>La liste des propriétés sérialisables</returns>
        public static IList<string> GetPropertyNames(System.Type type)
        {
            var helper = IntrospectionHelper.GetIntrospectionHelper(type);

            IList<string> items = new List<string>();

            // Names are returned in GetFieldNames order. Each one is the data member name used in
            // serialization, which may differ from the C# field name.
            foreach (var fieldName in helper.GetFieldNames())
            {
                items.Add(helper.GetDataMemberName(fieldName));
            }
            return items;
        }
    }
}
