/*
 * Flat row of string columns plus one int, NIVEAU_UT, beside the counter; it has no behaviour of
 * its own.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class utilis
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string ADMSIT_UT { get; set; }
        public string ADRES1_UT { get; set; }
        public string ADRES2_UT { get; set; }
        public string AEMAIL_UT { get; set; }
        public string CODGRP_GR { get; set; }
        public string CODPOS_UT { get; set; }
        /// <summary>
        /// CODTRA_TR has the same name and type as the column in transp.
        /// </summary>
        public string CODTRA_TR { get; set; }
        public string CODUTI_UT { get; set; }
        public string DATMMP_UT { get; set; }
        public string FONCTI_UT { get; set; }
        public string METHOD_XX { get; set; }
        public string MOTPAS_UT { get; set; }
        public string MSGPLA_XX { get; set; }
        /// <summary>
        /// NIVEAU_UT is the only int column, and unset it reads as 0.
        /// </summary>
        public int NIVEAU_UT { get; set; }
        public string NOMTRI_UT { get; set; }
        public string NOMUTI_UT { get; set; }
        public string NVILLE_UT { get; set; }
        public string OBSERV_UT { get; set; }
        /// <summary>
        /// ORDRES_XX is a string here, unlike the int of the same name in opegrp and operent.
        /// </summary>
        public string ORDRES_XX { get; set; }
        public string TELECO_UT { get; set; }
        public string TELEP1_UT { get; set; }
        public string TELEP2_UT { get; set; }
    }
}
