/*
 * Minimal row: a uint NUMENR_XX and a string NUMMVT_MV, nothing else.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtpla
    {
        public uint NUMENR_XX { get; set; }
        public string NUMMVT_MV { get; set; }
    }
}
