/*
 * Holds one pprovac record. Its PRBMAX_XX and PRBMIN_XX doubles match the names on pprovaa and add
 * a CODCEN_CN string.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pprovac
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODDEN_DM { get; set; }
        /// <summary>
        /// Nothing here keeps PRBMIN_XX at or below PRBMAX_XX.
        /// </summary>
        public double PRBMAX_XX { get; set; }
        public double PRBMIN_XX { get; set; }
        public double PRCBRB_XX { get; set; }
        public double PRCREB_XX { get; set; }
    }
}
