/*
 * Row pairing CODESO_ES with CODSOC_SO and a bool DEFAUT_ES that reads false until set.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psocene
    {
        public uint NUMENR_XX { get; set; }
        public string CODESO_ES { get; set; }
        public string CODSOC_SO { get; set; }
        public bool DEFAUT_ES { get; set; }
    }
}
