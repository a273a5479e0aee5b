/*
 * Row read by UserContext, which copies CODUTI_UT into User and maps NIVEAU_UT to a UserLevel;
 * nullable annotations are off, so its many strings carry no null contract.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class butilis
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ADRES1_UT { get; set; }
        public string ADRES2_UT { get; set; }
        public string ADRES3_UT { get; set; }
        public string AEMAIL_UT { get; set; }
        public bool APHOTO_XX { get; set; }
        public string CODPOS_UT { get; set; }
        public string CODUTI_UT { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no password date, unlike bhismdp.DATMMP_UT, which is always
        /// set.
        /// </summary>
        public DateOnly? DATMMP_UT { get; set; }
        public bool ENVEMA_UT { get; set; }
        public bool ENVFAX_UT { get; set; }
        public string FONCTI_UT { get; set; }
        public string METHOD_XX { get; set; }
        public string MOTPAS_UT { get; set; }
        /// <summary>
        /// UserContext casts this sbyte to int and uses it as a UserLevel only when it is 0 to 4;
        /// any other value falls back to User, so both 7 and -1 give UserLevel.User.
        /// </summary>
        public sbyte NIVEAU_UT { get; set; }
        public string NOMTRI_UT { get; set; }
        public string NOMUTI_UT { get; set; }
        public string NPHOTO_XX { get; set; }
        public string NVILLE_UT { get; set; }
        public string OBSERV_UT { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string QSUPPR_XX { get; set; }
        public string TELECO_UT { get; set; }
        public string TELEP1_UT { get; set; }
        public string TELEP2_UT { get; set; }
        public string TELPOR_UT { get; set; }
        public bool VISGRT_UT { get; set; }
    }
}
