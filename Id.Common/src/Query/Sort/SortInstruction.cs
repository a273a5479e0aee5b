/*
 * A sort key made of a field name and a descending flag that is false by default. CreateFromString
 * builds one from text such as "name desc".
 */
namespace Id.Common.Query.Sort
{
    public class SortInstruction
    {
        public bool IsDesc { get; set; }
        public string? Field { get; set; }

        public SortInstruction() : this(null)
        {
            /* Default constructor */
        }

        public SortInstruction(string? field) : this(field, false)
        {
            /* Default constructor */
        }

        public SortInstruction(string? field, bool desc)
        {
            Field = field;
            IsDesc = desc;
        }

        /// <summary>
        /// Trims the input and splits it at the first space: " Name  desc " gives Field "Name" and
        /// IsDesc true, "Name asc" stays ascending, and "Name" alone sets only the field.
        /// </summary>
        public static SortInstruction CreateFromString(string s)
        {
            var sortInstruction = new SortInstruction();
            var trimStr = s.Trim();
            int index = trimStr.IndexOf(" ");
            if (index > 0)
            {
                sortInstruction.Field = trimStr.Substring(0, index).Trim();
                string sortWay = trimStr.Substring(index).Trim();
                // The comparison ignores case, and any suffix other than desc leaves the sort
                // ascending.
                if ("DESC".Equals(sortWay.ToUpper()))
                {
                    sortInstruction.IsDesc = true;
                }
            }
            else
            {
                sortInstruction.Field = trimStr.Trim();
            }
            return sortInstruction;
        }
    }
}
