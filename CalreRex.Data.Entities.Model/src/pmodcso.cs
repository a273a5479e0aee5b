/*
 * Holds one pmodcso record: NUMENR_XX plus a single string code.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmodcso
    {
        public uint NUMENR_XX { get; set; }
        public string CODMOD_MC { get; set; }
    }
}
