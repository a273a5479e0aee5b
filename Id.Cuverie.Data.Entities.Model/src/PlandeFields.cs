/*
 * Holds nine field-name strings, each identical to its identifier. It includes NUMENR_XX, the name
 * every entity class here gives its uint property. It also shares CODCUV_CU, CODREV_RV, CODTIE_TI
 * and NOMARC_PL with PlanapFields.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class PlandeFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string CODREV_RV = "CODREV_RV";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string CPRTOP_MV = "CPRTOP_MV";
    public static readonly string NOMARC_PL = "NOMARC_PL";
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string NUMREG_PV = "NUMREG_PV";
}
