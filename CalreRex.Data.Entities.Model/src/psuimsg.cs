/*
 * Row linking CODUTI_UT and IDTMSG_MM with a full DateTime stamp rather than a DateOnly.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psuimsg
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public DateTime DATHEU_SM { get; set; }
        public string IDTMSG_MM { get; set; }
    }
}
