/*
 * Row with the same shape as bhiscon's first date and time but no nullable pair: DATCNX_LS and
 * HEUCNX_LS are DateOnly and TimeOnly; IConnectionListManager works over this type.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class blstcon
    {
        public uint NUMENR_XX { get; set; }
        public string CNXPID_LS { get; set; }
        public string CODUTI_UT { get; set; }
        public DateOnly DATCNX_LS { get; set; }
        public string DBDATA_LS { get; set; }
        public string FENETR_LS { get; set; }
        public TimeOnly HEUCNX_LS { get; set; }
        public string IDTORD_LS { get; set; }
        public string IDTRES_LS { get; set; }
        public uint INSTAN_XX { get; set; }
        public string NOMAPP_XX { get; set; }
        public string SIGNAT_LS { get; set; }
        public string SRCDON_LS { get; set; }
    }
}
