/*
 * Turns a submitted delivery into an imported delivery, flattening its nested reference objects,
 * lists and enums into the flat string and number fields that ImportedDeliveryInfoToData then
 * copies into a papximp row. Most text values pass through MappingTools.HandleString, and the
 * delivery date is parsed from text by MappingTools.StringToDate. Fields not set here, such as
 * Identifier, ContractIndex, PaymentRegion or the trace and status fields, keep their defaults on
 * the new object. The submitted Identifier lands in OriginIdentifier, not in Identifier.
 */
using CalreRex.Info.Model.Deliveries;
using Id.Common.Mapping;
using Id.Common.Tools;
using System.Linq;

namespace CalreRex.Info.Mapping.Deliveries
{
    /// <summary>
    /// Classe de mapping des informations INFO livraison soumise en informations INFO livraison importée.
    /// </summary>
    public class SubmitDeliveryToImportedDelivery : AbstractGenericMapper<SubmitedDeliveryInfo, ImportedDeliveryInfo>
    {
        /// <summary>
        /// Applique la transformation en priorisant les appels aux méthodes <see cref="AbstractMapper._Handle(object, Type, Type)"/>, <see cref="AbstractMapper._HandleCollection(object, Type, Type)"/>, <see cref="AbstractMapper._HandleDictionary(object, Type, Type)"/>.
        /// </summary>
        /// <param name="source">Variable source à convertir.</param>
        /// <param name="context">Contexte de transformation.</param>
        /// <returns>Le résultat de la transformation.</returns>
        protected override ImportedDeliveryInfo DoTransformation(SubmitedDeliveryInfo source, IMappingContext context)
        {
            // Contract, Center, Harvester, BatchData, WeighingData, DeclarativeData and their
            // sub-objects are read without null checks, so each must be set or a
            // NullReferenceException is thrown. HarvestSurface, DutySurface and the lists are
            // optional through the null-conditional operator. Lists are read by position with
            // ElementAtOrDefault, so missing items become null and extra items are ignored: only
            // the first five custom data values and the first ten criteria are taken. A null
            // Quantity becomes 0. A null LineType or RebecheType gives an empty string, and
            // otherwise its enum description. DeclarationProduct is copied as is, without
            // HandleString.
            ImportedDeliveryInfo importedDelivery = new()
            {
                ContractYear = MappingTools.HandleString(source.Contract.Year),
                HarvestYear = MappingTools.HandleString(source.Year),
                CenterCode = MappingTools.HandleString(source.Center.InternalCode),
                ContractNumber = MappingTools.HandleString(source.Contract.InternalCode),
                Harvester = MappingTools.HandleString(source.Harvester.InternalCode),
                DeliveryDate = MappingTools.StringToDate(source.DeliveyDate) ?? null,
                OriginIdentifier = MappingTools.HandleString(source.Identifier),
                Location = MappingTools.HandleString(string.Empty),
                BatchGrapeVariety = MappingTools.HandleString(source.BatchData.GrapeVariety.InternalCode),
                BatchProduct = MappingTools.HandleString(source.BatchData.Product.InternalCode),
                CustomData1 = MappingTools.HandleString(source.CustomData?.ElementAtOrDefault(0)),
                CustomData2 = MappingTools.HandleString(source.CustomData?.ElementAtOrDefault(1)),
                CustomData3 = MappingTools.HandleString(source.CustomData?.ElementAtOrDefault(2)),
                CustomData4 = MappingTools.HandleString(source.CustomData?.ElementAtOrDefault(3)),
                CustomData5 = MappingTools.HandleString(source.CustomData?.ElementAtOrDefault(4)),
                WeighedGrapeVariety = MappingTools.HandleString(source.WeighingData.GrapeVariety.InternalCode),
                WeighedRanking = MappingTools.HandleString(source.WeighingData.Ranking.InternalCode),
                WeighedRecipient = MappingTools.HandleString(source.WeighingData.Recipient.InternalCode),
                WeighedProduct = MappingTools.HandleString(source.WeighingData.Product.InternalCode),
                PriceHt = source.Price,
                DeclarationProduct = source.DeclarativeData.Product.InternalCode,
                Quantity = source.Quantity ?? 0,
                AdditionalQuantity1 = source.AdditionalQuantities?.ElementAtOrDefault(0) ?? null,
                AdditionalQuantity2 = source.AdditionalQuantities?.ElementAtOrDefault(1) ?? null,
                AdditionalQuantity3 = source.AdditionalQuantities?.ElementAtOrDefault(2) ?? null,
                AdditionalQuantity4 = source.AdditionalQuantities?.ElementAtOrDefault(3) ?? null,
                AdditionalQuantity5 = source.AdditionalQuantities?.ElementAtOrDefault(4) ?? null,
                HarvestSurfaceGrapeVariety = MappingTools.HandleString(source.HarvestSurface?.GrapeVariety?.InternalCode),
                HarvestSurfaceTown = MappingTools.HandleString(source.HarvestSurface?.Town?.InternalCode),
                HarvestSurfaceSharingMode = MappingTools.HandleString(source.HarvestSurface?.SharingMode?.InternalCode),
                HarvestSurfaceCustomData1 = MappingTools.HandleString(source.HarvestSurface?.CustomData?.ElementAtOrDefault(0)),
                HarvestSurfaceCustomData2 = MappingTools.HandleString(source.HarvestSurface?.CustomData?.ElementAtOrDefault(1)),
                HarvestSurfaceCustomData3 = MappingTools.HandleString(source.HarvestSurface?.CustomData?.ElementAtOrDefault(2)),
                HarvestSurfaceCustomData4 = MappingTools.HandleString(source.HarvestSurface?.CustomData?.ElementAtOrDefault(3)),
                HarvestSurfaceCustomData5 = MappingTools.HandleString(source.HarvestSurface?.CustomData?.ElementAtOrDefault(4)),
                HarvestSurfaceSharingThird = MappingTools.HandleString(source.HarvestSurface?.SharingThird?.InternalCode),
                DutySurfaceGrapeVariety = MappingTools.HandleString(source.DutySurface?.GrapeVariety?.InternalCode),
                DutySurfaceTown = MappingTools.HandleString(source.DutySurface?.Town?.InternalCode),
                DutySurfaceSharingMode = MappingTools.HandleString(source.DutySurface?.SharingMode?.InternalCode),
                DutySurfaceCustomData1 = MappingTools.HandleString(source.DutySurface?.CustomData?.ElementAtOrDefault(0)),
                DutySurfaceCustomData2 = MappingTools.HandleString(source.DutySurface?.CustomData?.ElementAtOrDefault(1)),
                DutySurfaceCustomData3 = MappingTools.HandleString(source.DutySurface?.CustomData?.ElementAtOrDefault(2)),
                DutySurfaceCustomData4 = MappingTools.HandleString(source.DutySurface?.CustomData?.ElementAtOrDefault(3)),
                DutySurfaceCustomData5 = MappingTools.HandleString(source.DutySurface?.CustomData?.ElementAtOrDefault(4)),
                DutySurfaceSharingThird = MappingTools.HandleString(source.DutySurface?.SharingThird?.InternalCode),
                LineType = source.LineType is not null ? EnumHelper.Description(source.LineType) : string.Empty,
                RebechType = source.RebecheType is not null ? EnumHelper.Description(source.RebecheType) : string.Empty,
                QualityCriterion01 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(0)),
                QualityCriterion02 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(1)),
                QualityCriterion03 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(2)),
                QualityCriterion04 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(3)),
                QualityCriterion05 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(4)),
                QualityCriterion06 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(5)),
                QualityCriterion07 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(6)),
                QualityCriterion08 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(7)),
                QualityCriterion09 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(8)),
                QualityCriterion10 = MappingTools.HandleString(source.Criteria?.ElementAtOrDefault(9)),
                GrossVolume = source.GrossVolume,
                NetVolume = source.NetVolume
            };

            // Example: a submission with Quantity null, Price null and two criteria yields
            // Quantity 0 and PriceHt null. It also yields QualityCriterion01 and 02 from the two
            // items and QualityCriterion03 to 10 from HandleString(null). PriceHt, GrossVolume and
            // NetVolume stay nullable here and only become 0 when ImportedDeliveryInfoToData
            // applies its ?? 0 fallbacks.
            return importedDelivery;
        }
    }
}
