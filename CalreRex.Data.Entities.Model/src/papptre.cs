/*
 * Maps one papptre row, holding only NUMENR_XX and one string column.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class papptre
    {
        public uint NUMENR_XX { get; set; }
        public string CODAPP_AP { get; set; }
    }
}
