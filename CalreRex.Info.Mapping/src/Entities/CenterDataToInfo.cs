using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Mapper of <see cref="pcentre"/>
    /// </summary>
    public class CenterDataToInfo : AbstractGenericMapper<pcentre, CenterInfo>
    {
        /// <summary>
        /// DO mapping
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="context">Mapping context</param>
        /// <returns>Mapped object</returns>
        protected override CenterInfo DoTransformation(pcentre source, IMappingContext context) => new()
        {
            Code = source.CODCEN_CN,
            Name = source.NOMCEN_CN,
            AdditionalName = source.NOMCPL_CN,
            ShortName = source.NOMRED_CN,
            Compangy = source.CODSOC_SO,
            WeighingCenter = source.CENPES_CN,
            PressingCenter = source.CENPRE_CN,
            DepositCenter = source.CENDEP_CN,
            StorageCenter = source.CENSTK_CN,
            ExternalCenter = source.CENEXT_CN,
            WithPhotos = source.APHOTO_XX,
            PhotoFile = source.NPHOTO_XX,
            ContactDetails = new ContactInformations
            {
                Address1 = source.ADRES1_XX,
                Address2 = source.ADRES2_XX,
                Address3 = source.ADRES3_XX,
                PostalCode = source.CODPOS_XX,
                Town = source.NVILLE_XX,
                Country = source.CODPAY_PY,
                Email = source.EMAIL1_XX,
                Phone1 = source.TELEP1_XX,
                Phone2 = source.TELEP2_XX,
                Cellphone = source.TELPOR_XX,
                Fax = source.TELECO_XX
            },
            Identifications = new IdentificationInformations
            {
                DeclarativeTown = source.CODCOM_CO,
                CivcNumber = source.NOCIVC_XX,
                EvvNumber = source.NUMEVV_XX,
                AgreementNumber = source.NUMAGR_XX,
                CivcIdentifier = source.IDCIVC_CP,
                SolrinexCode = source.GRTCOD_XX,
                GfaCode = source.GFACOD_XX,
                ExternalCode = source.CODEXT_CN
            },
            WeighingInformations = new WeighingInformations
            {
                WeighingSystem = source.CODSPD_SP,
                MinimumCrateAverageWeight = (int)source.PMCMIN_CN,
                MaximumCrateAverageWeight = (int)source.PMCMAX_CN,
                OutOfBoundsBehaviour = (short)source.PMCMOD_CN,
                PaletteScanMode = Id.Common.Tools.EnumHelper.ToEnum<PaletteScanMode>(source.SCNPAL_CN),
                AutoCriteria = source.CRQAUT_CN,
                CartageHandling = source.GESCHR_CN,
                HarvestDateHandling = source.GESDCT_CN,
                HarvestTeamReportHandling = source.GESTEQ_CN,
                PaletteLabel = source.CODETQ_EP,
                BatchesManagement = new WeighingInformations.BatchManagement {
                    RepetitionMode = (short)source.LOTRPT_CN,
                    VisualisationMode = source.LOTVIS_CN,
                    OnlyBatchesWithDock = source.LOTVLQ_CN,
                    ManualNumber = source.NLOMAN_CN,
                    BatchAnnouncement = source.ANCLOT_CN
                },
                WeighingSheet = new WeighingInformations.WeighingSheetInformations
                {
                    OverrideCopyCount = source.ANBBON_CN,
                    CopyCount = (int)source.NBEXBP_CN,
                    BailleurCopyCount = (int)source.NBEXBA_CN,
                    TicketsCopyCount = (int)source.NBEXTK_CN,
                    Observation1 = source.OBSBP1_XX,
                    Observation2 = source.OBSBP2_XX,
                    CounterType = source.CPTBPS_CN,
                    EditDplc = source.BPDPLC_CN,
                    SendMail = source.ENVBPS_CN
                }
            },
            DockHandling = new DockLines
            {
                Handling = source.LQGEST_CN,
                ExceedingMode = source.LQGDEP_CN,
                ExceedingTestMode = source.LQMDEP_CN,
                DisplayInformation1 = source.LQINFO_CN,
                DisplayInformation2 = source.LQINF2_CN,
                DisplayInformation3 = source.LQINF3_CN
            },
            Batches = new BatchInformations
            {
                DefaultBatchValues = new BatchInformations.DefaultValues
                {
                    Capacity = (long)source.PLOTCA_CN,
                    Type = source.PLOTTP_CN,
                    Product = source.PLOTDN_CN,
                    GrapeVariety = source.PLOTCE_CN,
                    Town = source.PLOTCO_CN,
                    Recipient = source.PLOTDS_CN,
                    DeliveryType = source.PLOTTL_CN
                },
                EditSheetOnCreation = source.EDTPLO_CN,
                AutoCreation = source.LOTCRA_CN,
                Sheet = new BatchInformations.BatchSheet
                {
                    CopyCount = (int)source.NBEXPL_CN,
                    CustomReport = source.PLOETA_CN,
                    EditTown = source.PLOCOM_CN,
                    EditVintageGroup = source.PLORGC_CN,
                    EditAfterCreation = source.PLODEB_CN,
                    EditAfterEnd = source.PLOFIN_CN,
                    EditAfterWeighinBillEnd = source.PLOTER_CN,
                    EditAfterTransfer = source.PLOTRS_CN,
                    EditAfterChanges = source.PLOCHG_CN
                }
            },
            Marcs = new MarcInformations
            {
                Rebeches = new MarcInformations.RebechesInformations
                {
                    MaxiHarvesterVolume = source.REBRML_CN,
                    DistributionMode = source.REBREP_CN,
                    ExpeditionsInterface = source.REBENL_CN,
                    IgRatafiaHandling = source.REBIGR_CN
                },
                MarcDefaultValues = new MarcInformations.DefaultValues
                {
                    Fraction = source.MAFRAC_CN,
                    Press = source.MAPRES_CN
                },
                CopiedCustomData1 = source.PLOMA1_CN,
                CopiedCustomData2 = source.PLOMA2_CN,
                CopiedCustomData3 = source.PLOMA3_CN,
                CopiedCustomData4 = source.PLOMA4_CN,
                CopiedCustomData5 = source.PLOMA5_CN,
                ControlPressUse = source.PRSCTL_CN,
                ControlPressCapacity = source.CAPPRS_CN,
                Sheet = new MarcInformations.MarcSheet {
                    CopyCount = (int)source.NBEXPM_CN,
                    EditTown = source.PLMCOM_CN,
                    EditVintageGroup = source.PLMRGC_CN,
                    EditFractionsVolume = source.PLMTFR_CN,
                    EditRebechesVolume = source.PLMREB_CN,
                    EditAfterChanges = source.PLMCHG_CN,
                    EditTemporary = source.PLMFMP_CN,
                    EditDefinitive = source.PLMFMD_CN
                }
            },
            CustomData1 = source.PCEN01_CN,
            CustomData2 = source.PCEN02_CN,
            CustomData3 = source.PCEN03_CN,
            CustomData4 = source.PCEN04_CN,
            CustomData5 = source.PCEN05_CN,
            Customs = new CustomsContact
            {
                Name = source.NOMREC_RD,
                Address1 = source.ADRES1_RD,
                Address2 = source.ADRES2_RD,
                Address3 = source.ADRES3_RD,
                PostalCode = source.CODPOS_RD,
                Town = source.NVILLE_RD
            },
            LinkedThird = source.CTIERS_CN,
            WineryInterface = new WineryInterface
            {
                Processing = (short)source.TRTCUV_CN,
                TransferStep = (short)source.TYPEXP_CN,
                RetransferMode = (short)source.RETRFM_CN,
                EstimationType = source.ESTCUV_CN,
                ImportExpeditions = source.IMPCUV_CN
            },
            Deliveries = new DeliveriesParameters
            {
                ProductType = source.APTPDC_CN
            },
            Stock = new StockInformations
            {
                DutyDeposit = source.CENDDT_CN,
                PhysicalDeposit = source.CENDPH_CN
            },
            HarvestFollowUp = new HarvestFollowUpSettings
            {
                ManageDocks = source.TRVGST_CN,
                ManageQualityNotation = source.GSTNQL_CN,
                CalculationGrid = source.GRLNQL_CN,
                DockCanCreatePalettes = source.CRPQUA_CN,
                ApportsCanCreatePalettes = source.CRPPES_CN,
                ExpeditionConfirmationModel = source.MCUCNF_CN,
                CanChangeParcelData = source.PRCMOD_CN,
                SearchIncludeNonSentPalettes = source.PALNEX_CN,
                CameraInDockProfile = source.CAMPLO_CN,
                EnableOpticalSort = source.TRIOPT_CN
            },
            Latitude = source.CRTLAT_XX,
            Longitude = source.CRTLON_XX,
            ActiveData = source.ACTIVE_XX,
            Order = (long)source.ORDRES_XX,
            CreationTrace = source.QCREAT_XX,
            ModificationTrace = source.QMODIF_XX
        };
    }
}
