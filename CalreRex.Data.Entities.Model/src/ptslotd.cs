/*
 * Row of strings split into four ORI* and four DST* properties with matching suffixes, plus
 * IDTDET_TD and IDTTRS_TE; ptslote also has IDTTRS_TE.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptslotd
    {
        public uint NUMENR_XX { get; set; }
        public string DSTIDT_TD { get; set; }
        public string DSTNBP_TD { get; set; }
        public string DSTNLI_TD { get; set; }
        public string DSTTVT_TD { get; set; }
        public string IDTDET_TD { get; set; }
        public string IDTTRS_TE { get; set; }
        public string ORIIDT_TD { get; set; }
        public string ORINBP_TD { get; set; }
        public string ORINLI_TD { get; set; }
        public string ORITVT_TD { get; set; }
    }
}
