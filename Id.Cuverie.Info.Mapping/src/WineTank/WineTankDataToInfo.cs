/*
 * Builds a WineTankInfo from one cuve row, in groups for keys, settings, quantities, states,
 * composed dates, free parameters and observations. Most columns copy straight across. The
 * conversions are StringToBool for flag columns, EnumHelper.ToEnum for Shape and OpenClose,
 * StringToDate and MakeDateTime for dates, and explicit decimal casts for volumes.
 * WineTankInfoToData is the reverse and has to be kept in step field for field.
 */
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Mapping.WineTank
{
    /// <summary>cuve -> WineTankInfo (un champ par attribut de la table CUVE).</summary>
    public class WineTankDataToInfo : AbstractGenericMapper<cuve, WineTankInfo>
    {
        /// <summary>
        /// FirstInput and LastInput each combine a date column with an hour column in one
        /// MakeDateTime call. The reverse mapper splits FirstInput back into DATMOU_CU and
        /// HEUMOU_CU, so a change to either pair must be mirrored there. AdditionalInformations is
        /// given a new empty object, and nothing from cuve is put into it here.
        /// </summary>
        protected override WineTankInfo DoTransformation(cuve source, IMappingContext context)
        {
            // The volume columns are converted to decimal, and WineTankInfoToData casts them back
            // to double. A column value that is NaN, infinite or outside decimal's range throws
            // OverflowException at the cast. Shape and OpenClose are read with EnumHelper.ToEnum
            // and written back with EnumHelper.Description, so both calls must agree for a value
            // to survive a round trip.
            return new WineTankInfo
            {
                // --- cles ---
                Code = source.CODCUV_CU,
                Location = source.CODLIE_LI,
                Site = source.CODSIT_SE,

                // --- codes et parametres divers ---
                TankType = source.TYPCUV_CU,
                ColdType = source.TYPFRO_CU,
                UseType = source.TYPUTI_CU,
                AdminInventoryCode = source.CREGIE_CU,
                Capacity = source.CAPACI_CU,
                FermentationEmpty = source.CRMINI_CU,
                MaxEmpty = source.CRMAXI_CU,
                XCoordinates = source.COORDX_CU,
                YCoordinates = source.COORDY_CU,
                Dimension = source.DIMENS_CU,
                Level = source.NIVEAU_CU,
                Shape = EnumHelper.ToEnum<TankShape>(source.FORMCU_CU),
                CommissioningDate = MappingTools.StringToDate(source.DATSER_CU),
                Stage = source.CODSTA_ST,
                Product = source.CODPRO_PR,

                // --- quantites ---
                Volume = (decimal)source.VOLUME_CU,
                Kilos = source.NBKILO_XX,
                ReferenceProduct = source.PROREF_CU,
                ReferenceVolume = (decimal)source.VOLREF_CU,
                ArchiveProduct = source.ARCPRO_CU,
                ArchiveVolume = (decimal)source.ARCVOL_CU,
                ProductAllMovements = source.MVTPRO_CU,
                VolumeAllMovements = (decimal)source.MVTVOL_CU,
                ProductValidMovements = source.MVTPRV_CU,
                VolumeValidMovements = (decimal)source.MVTVOV_CU,

                // --- etats ---
                Active = MappingTools.StringToBool(source.ACTIVE_CU),
                Fictitious = MappingTools.StringToBool(source.FICTIV_CU),
                Agitation = MappingTools.StringToBool(source.AGITAT_CU),
                Hot = MappingTools.StringToBool(source.SCHAUD_CU),
                UnloadingBelonType = source.BELOND_CU,
                Barrel = MappingTools.StringToBool(source.CUVFUT_CU),
                ChaptalizationAnomaly = MappingTools.StringToBool(source.ANOCHA_CU),

                // --- date/heure composes ---
                FirstInput = MappingTools.MakeDateTime(source.DATMOU_CU, source.HEUMOU_CU),
                LastInput = MappingTools.MakeDateTime(source.DATDER_CU, source.HEUDER_CU),

                Chaptalized = MappingTools.StringToBool(source.CHAPTA_CU),
                Yeast = MappingTools.StringToBool(source.LEVURE_CU),
                MustAfterChaptalization = MappingTools.StringToBool(source.AJMCHA_CU),
                OpenClose = EnumHelper.ToEnum<OpenCloseState>(source.FERMOU_CU),
                Buffer = MappingTools.StringToBool(source.TAMPON_CU),

                Recipient = source.CPRDES_CU,
                RecipientVolume = (decimal)source.CPRVOL_CU,

                ManufactureYear = source.ANNFAB_CU,
                Vendor = source.FOURNI_CU,
                Status = source.STATUT_CU,
                BatchNumber = source.LOTFUT_CU,
                Height = source.HAUTEU_CU,

                // --- parametres libres ---
                NumericParameter1 = source.VANUM1_CU,
                NumericParameter2 = source.VANUM2_CU,
                TextParameter1 = source.VATXT1_CU,
                TextParameter2 = source.VATXT2_CU,
                TextParameter3 = source.VATXT3_CU,

                // --- observations et suivi ---
                Observations = source.OBSERV_CU,
                TastingObservation1 = source.OBDEG1_CU,
                TastingObservation2 = source.OBDEG2_CU,
                SendToApi = MappingTools.StringToBool(source.TRFAPI_CU),
                NitrogenSupplementationDone = MappingTools.StringToBool(source.CAZEFF_CU),
                ViewAnomalies = MappingTools.StringToBool(source.CAZANO_CU),
                BarCode = source.CODBAR_CU,

                // --- informations additionnelles ---
                AdditionalInformations = new WineTankInfoAdditionnalInfos()
            };
        }
    }
}
