/*
 * Row of codes tied to CODTIE_TI and CODSOC_SO, with LIBELL_ID text and one double.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptieidt
    {
        public uint NUMENR_XX { get; set; }
        public string CODIDT_ID { get; set; }
        public string CODMOD_MD { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        /// <summary>
        /// Stored as a double, so it can carry fractions and is 0.0 when unset.
        /// </summary>
        public double CPTIDT_ID { get; set; }
        public string LIBELL_ID { get; set; }
        public string TYPTIE_TI { get; set; }
    }
}
