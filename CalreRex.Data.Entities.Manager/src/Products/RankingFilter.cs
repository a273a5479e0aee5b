/*
 * Filter options for rankings: a ReserveTypeApport flag and a nullable Classement of the nested
 * TypeClassement enum, which can be left unset.
 */
using System.ComponentModel;

namespace CalreRex.Data.Entities.Manager.Products
{
    public class RankingFilter
    {
        /// <summary>
        /// Each member carries a one-letter DescriptionAttribute value, readable through
        /// System.ComponentModel, apart from the member name itself.
        /// </summary>
        public enum TypeClassement
        {
            [Description("B")]
            Bourbes,
            [Description("D")]
            DPLC,
            [Description("P")]
            PLC,
            [Description("R")]
            Rebeches,
            [Description("X")]
            MetayageEspece
        }

        public bool ReserveTypeApport { get; set; }

        public TypeClassement? Classement { get; set; }
    }
}
