/*
 * Holds one prdtdoc record. IDTRDE_RD shares its name and string type with premdet.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prdtdoc
    {
        public uint NUMENR_XX { get; set; }
        /// <summary>
        /// A string, so the type puts no bound on its length or format.
        /// </summary>
        public string DOCUME_XX { get; set; }
        public string IDTDOC_RD { get; set; }
        public string IDTRDE_RD { get; set; }
        public string TYPDOC_RD { get; set; }
    }
}
