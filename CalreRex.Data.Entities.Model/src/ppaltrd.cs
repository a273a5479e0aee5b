/*
 * Holds one ppaltrd record as settable properties only.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ppaltrd
    {
        public uint NUMENR_XX { get; set; }
        public string IDTDET_TD { get; set; }
        public string IDTPAL_MP { get; set; }
        /// <summary>
        /// IDTTRE_TE shares its name and string type with ppaltre.
        /// </summary>
        public string IDTTRE_TE { get; set; }
        public double QUANTI_TD { get; set; }
    }
}
