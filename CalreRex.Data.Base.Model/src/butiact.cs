/*
 * Row whose TIMEST_UA is a full DateTime, not a DateOnly, next to user and application codes.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class butiact
    {
        public uint NUMENR_XX { get; set; }
        public string CODACT_UA { get; set; }
        public string CODUTI_UT { get; set; }
        public string NOMAPP_XX { get; set; }
        public DateTime TIMEST_UA { get; set; }
    }
}
