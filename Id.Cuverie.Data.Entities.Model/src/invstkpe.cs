/*
 * Holds one record of a uint NUMENR_XX and fourteen strings. The columns match those of invcuve,
 * with the _PE suffix in place of _IE and without CODSIT_SE.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class invstkpe
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTC_PE { get; set; }
        public string CODUTR_PE { get; set; }
        public string DATINC_PE { get; set; }
        public string DATINE_PE { get; set; }
        public string DATINT_PE { get; set; }
        /// <summary>
        /// As in invcuve, the DATIN? and HEUIN? columns are strings, so the class enforces no
        /// format on them.
        /// </summary>
        public string DATINV_PE { get; set; }
        public string HEUINC_PE { get; set; }
        public string HEUINE_PE { get; set; }
        public string HEUINT_PE { get; set; }
        public string HEUINV_PE { get; set; }
        public string NOMINV_PE { get; set; }
        public string NUMINV_PE { get; set; }
        public string STAINV_PE { get; set; }
        public string TYPINV_PE { get; set; }
    }
}
