/*
 * Holds one record of a uint NUMENR_XX and fifteen strings, with no numeric column besides
 * NUMENR_XX.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class invcuve
    {
        public uint NUMENR_XX { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODUTC_IE { get; set; }
        public string CODUTR_IE { get; set; }
        /// <summary>
        /// The DATIN?_IE and HEUIN?_IE columns come in four pairs, lettered C, E, T and V. All of
        /// them are strings, so sorting on them compares text character by character.
        /// </summary>
        public string DATINC_IE { get; set; }
        public string DATINE_IE { get; set; }
        public string DATINT_IE { get; set; }
        public string DATINV_IE { get; set; }
        public string HEUINC_IE { get; set; }
        public string HEUINE_IE { get; set; }
        public string HEUINT_IE { get; set; }
        public string HEUINV_IE { get; set; }
        public string NOMINV_IE { get; set; }
        public string NUMINV_IE { get; set; }
        public string STAINV_IE { get; set; }
        public string TYPINV_IE { get; set; }
    }
}
