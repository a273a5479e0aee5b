/*
 * Holds one pmbatie record as a settable property bag. Every property here also exists with the
 * same name and type on pmbacnt.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmbatie
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODUTI_UT { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so it holds a date and time and can never be null.
        /// </summary>
        public DateTime DATINF_MA { get; set; }
        public string TEXTE1_MA { get; set; }
        public string TITRE1_MA { get; set; }
        public bool TRAITE_MA { get; set; }
    }
}
