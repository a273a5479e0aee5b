/*
 * Holds data only, with no logic. It stores eight fixed slots, C01 to C08, instead of a
 * collection; each slot is a COD string with DEB and FIN doubles, so code must address each
 * numbered property by name.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pgnqdet
    {
        public uint NUMENR_XX { get; set; }
        public string C01COD_GN { get; set; }
        /// <summary>
        /// Nothing here enforces any order between a slot's DEB and FIN; in an unset slot both read
        /// as zero and its COD string reads as null.
        /// </summary>
        public double C01DEB_GN { get; set; }
        public double C01FIN_GN { get; set; }
        public string C02COD_GN { get; set; }
        public double C02DEB_GN { get; set; }
        public double C02FIN_GN { get; set; }
        public string C03COD_GN { get; set; }
        public double C03DEB_GN { get; set; }
        public double C03FIN_GN { get; set; }
        public string C04COD_GN { get; set; }
        public double C04DEB_GN { get; set; }
        public double C04FIN_GN { get; set; }
        public string C05COD_GN { get; set; }
        public double C05DEB_GN { get; set; }
        public double C05FIN_GN { get; set; }
        public string C06COD_GN { get; set; }
        public double C06DEB_GN { get; set; }
        public double C06FIN_GN { get; set; }
        public string C07COD_GN { get; set; }
        public double C07DEB_GN { get; set; }
        public double C07FIN_GN { get; set; }
        public string C08COD_GN { get; set; }
        public double C08DEB_GN { get; set; }
        public double C08FIN_GN { get; set; }
        public string CODGNQ_GN { get; set; }
        public string CODNOT_NQ { get; set; }
    }
}
