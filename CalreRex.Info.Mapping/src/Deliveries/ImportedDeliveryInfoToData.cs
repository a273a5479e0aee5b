using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Deliveries;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Deliveries
{
    /// <summary>
    /// Classe de mapping des informations INFO livraison importée en données livraison importée.
    /// </summary>
    public class ImportedDeliveryInfoToData : AbstractGenericMapper<ImportedDeliveryInfo, papximp>
    {
        /// <summary>
        /// Applique la transformation en priorisant les appels aux méthodes <see cref="AbstractMapper._Handle(object, Type, Type)"/>, <see cref="AbstractMapper._HandleCollection(object, Type, Type)"/>, <see cref="AbstractMapper._HandleDictionary(object, Type, Type)"/>.
        /// </summary>
        /// <param name="source">Variable source à convertir.</param>
        /// <param name="context">Contexte de transformation.</param>
        /// <returns>Le résultat de la transformation.</returns>
        protected override papximp DoTransformation(ImportedDeliveryInfo source, IMappingContext context) => new()
        {
            ACTIVE_XX = source.ActiveData,
            ANNCTT_XX = MappingTools.HandleString(source.ContractYear),
            ANNEEV_XX = MappingTools.HandleString(source.HarvestYear),
            CODART_AR = MappingTools.HandleString(source.Article),
            CODCEN_CN = MappingTools.HandleString(source.CenterCode),
            NUMCTT_TT = MappingTools.HandleString(source.ContractNumber),
            CODDBL_DB = MappingTools.HandleString(source.UnblockingCode),
            CODLIE_LP = MappingTools.HandleString(source.PhysicalLocation),
            CODOPE_AO = MappingTools.HandleString(source.OperationCode),
            CODPRE_PR = MappingTools.HandleString(source.Press),
            CODTIE_TI = MappingTools.HandleString(source.Harvester),
            DATAPP_PP = MappingTools.ToDateOnly(source.DeliveryDate),
            IDENTI_PP = MappingTools.HandleString(source.Identifier),
            IDTAPP_PP = MappingTools.HandleString(source.FinalDeliveryIdentifier),
            IDTPRE_PP = MappingTools.HandleString(source.PreviousDeliveryIdentifier),
            IDTORG_PP = MappingTools.HandleString(source.OriginIdentifier),
            INDCTT_TT = MappingTools.HandleString(source.ContractIndex),
            LIESTK_PP = MappingTools.HandleString(source.Location),
            LLCEPA_PP = MappingTools.HandleString(source.BatchGrapeVariety),
            LLDENO_PP = MappingTools.HandleString(source.BatchProduct),
            NUMLOT_LO = MappingTools.HandleString(source.BatchNumber),
            NOMARC_MA = MappingTools.HandleString(source.MarcNumber),
            NUMTRA_AT = source.TransfertNumber,
            PART01_BP = MappingTools.HandleString(source.CustomData1),
            PART02_BP = MappingTools.HandleString(source.CustomData2),
            PART03_BP = MappingTools.HandleString(source.CustomData3),
            PART04_BP = MappingTools.HandleString(source.CustomData4),
            PART05_BP = MappingTools.HandleString(source.CustomData5),
            NPGSDR_PP = source.NotInDeclaration,
            PSCEPA_PP = MappingTools.HandleString(source.WeighedGrapeVariety),
            PSAPPL_PP = MappingTools.HandleString(source.WeighedRanking),
            PSDEST_PP = MappingTools.HandleString(source.WeighedRecipient),
            PSDENO_PP = MappingTools.HandleString(source.WeighedProduct),
            PRIXHT_PP = source.PriceHt ?? 0,
            PRODEC_PP = MappingTools.HandleString(source.DeclarationProduct),
            QUANTI_PP = source.Quantity ?? 0,
            QTEC01_PP = source.AdditionalQuantity1 ?? 0,
            QTEC02_PP = source.AdditionalQuantity2 ?? 0,
            QTEC03_PP = source.AdditionalQuantity3 ?? 0,
            QTEC04_PP = source.AdditionalQuantity4 ?? 0,
            QTEC05_PP = source.AdditionalQuantity5 ?? 0,
            CODREG_RE = MappingTools.HandleString(source.PaymentRegion),
            SOCIET_TT = MappingTools.HandleString(source.ContractCompany),
            SCCEPA_PP = MappingTools.HandleString(source.HarvestSurfaceGrapeVariety),
            SCCOMM_PP = MappingTools.HandleString(source.HarvestSurfaceTown),
            SCIDEN_PP = MappingTools.HandleString(source.HarvestSurfaceIdentifier),
            SCMEXP_PP = MappingTools.HandleString(source.HarvestSurfaceSharingMode),
            SCPRT1_PP = MappingTools.HandleString(source.HarvestSurfaceCustomData1),
            SCPRT2_PP = MappingTools.HandleString(source.HarvestSurfaceCustomData2),
            SCPRT3_PP = MappingTools.HandleString(source.HarvestSurfaceCustomData3),
            SCPRT4_PP = MappingTools.HandleString(source.HarvestSurfaceCustomData4),
            SCPRT5_PP = MappingTools.HandleString(source.HarvestSurfaceCustomData5),
            SCREXT_PP = MappingTools.HandleString(source.HarvestSurfaceExternalReference),
            SCREX2_PP = MappingTools.HandleString(source.HarvestSurfaceExternalReference2),
            SCTPTG_PP = MappingTools.HandleString(source.HarvestSurfaceSharingThird),
            SDCEPA_PP = MappingTools.HandleString(source.DutySurfaceGrapeVariety),
            SDCOMM_PP = MappingTools.HandleString(source.DutySurfaceTown),
            SDIDEN_PP = MappingTools.HandleString(source.DutySurfaceIdentifier),
            SDMEXP_PP = MappingTools.HandleString(source.DutySurfaceSharingMode),
            SDPRT1_PP = MappingTools.HandleString(source.DutySurfaceCustomData1),
            SDPRT2_PP = MappingTools.HandleString(source.DutySurfaceCustomData2),
            SDPRT3_PP = MappingTools.HandleString(source.DutySurfaceCustomData3),
            SDPRT4_PP = MappingTools.HandleString(source.DutySurfaceCustomData4),
            SDPRT5_PP = MappingTools.HandleString(source.DutySurfaceCustomData5),
            SDREXT_PP = MappingTools.HandleString(source.DutySurfaceExternalReference),
            SDREX2_PP = MappingTools.HandleString(source.DutySurfaceExternalReference2),
            SDREGL_PP = MappingTools.HandleString(source.DutySurfaceCommitmentRule),
            SDTPTG_PP = MappingTools.HandleString(source.DutySurfaceSharingThird),
            QCREAT_XX = MappingTools.HandleString(source.CreationTrace),
            QMODIF_XX = MappingTools.HandleString(source.ModificationTrace),
            TYPLIG_PP = MappingTools.HandleString(source.LineType),
            TYPREB_XX = MappingTools.HandleString(source.RebechType),
            VCRQ01_PP = MappingTools.HandleString(source.QualityCriterion01),
            VCRQ02_PP = MappingTools.HandleString(source.QualityCriterion02),
            VCRQ03_PP = MappingTools.HandleString(source.QualityCriterion03),
            VCRQ04_PP = MappingTools.HandleString(source.QualityCriterion04),
            VCRQ05_PP = MappingTools.HandleString(source.QualityCriterion05),
            VCRQ06_PP = MappingTools.HandleString(source.QualityCriterion06),
            VCRQ07_PP = MappingTools.HandleString(source.QualityCriterion07),
            VCRQ08_PP = MappingTools.HandleString(source.QualityCriterion08),
            VCRQ09_PP = MappingTools.HandleString(source.QualityCriterion09),
            VCRQ10_PP = MappingTools.HandleString(source.QualityCriterion10),
            VALIDE_XX = source.ValidInFinal,
            VOLBRT_PP = source.GrossVolume ?? 0,
            VOLNET_PP = source.NetVolume ?? 0,
        };
    }
}
