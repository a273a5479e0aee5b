/*
 * Holds one record with a non-nullable DateTime DHRLOC_MC, which reads DateTime.MinValue until
 * set. It also has five doubles, one string and NUMENR_XX.
 */
using System;
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mcloca
    {
        public uint NUMENR_XX { get; set; }
        public string CODCIT_CI { get; set; }
        public double DESTPX_MC { get; set; }
        public double DESTPY_MC { get; set; }
        public DateTime DHRLOC_MC { get; set; }
        public double POSITX_MC { get; set; }
        public double POSITY_MC { get; set; }
        public double TPSTRJ_MC { get; set; }
    }
}
