/*
 * Detail row with both a double VALNUM_OD and a string VALTEX_OD beside its code columns; nothing
 * in the class fixes which one is filled.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class operdet
    {
        public uint NUMENR_XX { get; set; }
        public string CODDET_OD { get; set; }
        public string CODOPE_OP { get; set; }
        public string TYPDET_OD { get; set; }
        public double VALNUM_OD { get; set; }
        public string VALTEX_OD { get; set; }
    }
}
