/*
 * Holds one pmexplo record as a settable property bag. The PTG group has a string code, two ints
 * and a double. The LIV group has only the two ints and the double.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmexplo
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODFVA_FV { get; set; }
        public string CODMEX_MX { get; set; }
        public string DRCARR_MX { get; set; }
        public string DRCODE_MX { get; set; }
        public string LIBMEX_MX { get; set; }
        public string LIDRED_MX { get; set; }
        /// <summary>
        /// Signed ints, so unlike the uint and ushort fields elsewhere, these accept negative
        /// values.
        /// </summary>
        public int LIVDVD_MX { get; set; }
        public int LIVDVS_MX { get; set; }
        /// <summary>
        /// A double, so fractional values are held in binary floating point.
        /// </summary>
        public double LIVPRC_MX { get; set; }
        public uint ORDRES_XX { get; set; }
        public string PTGCOD_MX { get; set; }
        /// <summary>
        /// Mirrors LIVDVD_MX and LIVDVS_MX: two signed ints.
        /// </summary>
        public int PTGDVD_MX { get; set; }
        public int PTGDVS_MX { get; set; }
        public double PTGPRC_MX { get; set; }
        public string TYPLIG_MX { get; set; }
        public string TYPPTG_MX { get; set; }
    }
}
