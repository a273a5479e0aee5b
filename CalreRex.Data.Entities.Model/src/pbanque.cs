/*
 * Maps one pbanque row: two string columns and the unsigned NUMENR_XX and ORDRES_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbanque
    {
        public uint NUMENR_XX { get; set; }
        public string CODBIC_BQ { get; set; }
        public string CODBNQ_BQ { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
