/*
 * Maps harvest follow-up data fields to the codes held in their Description attributes, which the
 * inline comment ties to JSON data.
 */
using System.ComponentModel;

namespace CalreRex.Info.Business.HarvestFollowUp.Common
{
    public enum DataType // link to JSON data
    {
        [Description("CODCEP_CE")]
        Cepage,

        [Description("CODDEN_DM")]
        Produit,

        [Description("CODEQU_EQ")]
        Equipe,

        [Description("CODCOM_CO")]
        Commune,

        [Description("NBRCAI_MP")]
        NombreCaisses,

        /// <summary>
        /// The five Particularite members differ only by the two digits in their codes, numbered
        /// one to five.
        /// </summary>
        [Description("PART01_MP")]
        Particularite1,

        [Description("PART02_MP")]
        Particularite2,

        [Description("PART03_MP")]
        Particularite3,

        [Description("PART04_MP")]
        Particularite4,

        [Description("PART05_MP")]
        Particularite5,

        [Description("IDENTP_SU")]
        Surface,

        [Description("DATCUE_MP")]
        DateCueillette,

        [Description("CODNOT_NQ")]
        QualityNote,
    }
}
