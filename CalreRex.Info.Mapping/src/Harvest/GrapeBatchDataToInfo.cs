/*
 * Turns a grape-batch entity row into a GrapeBatchInfo. Most columns are copied straight across,
 * and the batch type and delivery type codes become enums through EnumHelper. Separate date and
 * time columns are merged into DateTime values for the weighing start and end, and capacity and
 * delivered kilos are converted to decimal. The mapping context is not read, and each call builds
 * a new info object.
 */
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;
using Id.Common.Tools;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Harvest
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations d'un lot vendange.
  /// </summary>
  public class GrapeBatchDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.pbplots, GrapeBatchInfo>
  {
    protected override GrapeBatchInfo DoTransformation(EntityTypes.pbplots source, IMappingContext context)
    {
      // WeighingStart and WeighingEnd stay null when their date column is null; when only the time
      // is null it defaults to TimeOnly.MinValue, so a date with no hour becomes midnight of that
      // day. Capacity and delivered kilos use the only explicit numeric casts in this mapping.
      return new GrapeBatchInfo()
      {
        Year = source.ANNEEV_XX,
        Center = source.CODCEN_CN,
        Number = source.NUMLOT_LO,
        WeighingMachine = source.CODBSC_BC,
        DockLineNumber = source.NUMLIG_LQ,
        Label = source.LIBLOT_LO,
        Reference = source.REFLOT_LO,
        BatchType = EnumHelper.ToEnum<Info.Model.Harvest.BatchType>(source.TYPLOT_LO),
        DeliveryType = EnumHelper.ToEnum<DeliveryType>(source.TYPLIV_LO),
        WeighingStart = source.DATLOT_LO?.ToDateTime(source.HEULOT_LO ?? TimeOnly.MinValue),
        WeighingEnd = source.DATFIN_LO?.ToDateTime(source.HEUFIN_LO ?? TimeOnly.MinValue),
        MarcNumber = source.NOMARC_MA,
        Product = source.CODDEN_DM,
        GrapeVariety = source.CODCEP_CE,
        Town = source.CODCOM_CO,
        VintageGroup = source.CODRGC_RC,
        MajorRecipient = source.MAJDST_LO,
        Capacity = (decimal)source.CAPACI_LO,
        DeliveredKilos = (decimal)source.QTELIV_LO,
        DeliveredCrates = source.QTECAI_LO,
        Edited = source.LEDITE_LO,
        CustomData1 = source.PART01_LO,
        CustomData2 = source.PART02_LO,
        CustomData3 = source.PART03_LO,
        CustomData4 = source.PART04_LO,
        CustomData5 = source.PART05_LO,
        TraveeLineNumber = source.LIGTRV_LQ,
        QualityNotation = source.CODNOT_NQ,
        CreationTrace = source.QCREAT_XX,
        ModificationTrace = source.QMODIF_XX
      };
    }
  }
}
