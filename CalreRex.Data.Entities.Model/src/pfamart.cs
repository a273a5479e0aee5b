/*
 * Holds data only, with no logic; GSTSTK_FA is a bool that defaults to false, and ORDRES_XX is an
 * unsigned integer.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pfamart
    {
        public uint NUMENR_XX { get; set; }
        public string CODFAR_FA { get; set; }
        public bool GSTSTK_FA { get; set; }
        public string LIBFAR_FA { get; set; }
        public string NATURE_FA { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
