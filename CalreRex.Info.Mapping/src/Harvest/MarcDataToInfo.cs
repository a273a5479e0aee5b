/*
 * Converts a ppmarcs row into a MarcInfo. Most columns are copied one to one. The row stores each
 * moment as a separate date column and time column, and MappingTools.MakeDateTime joins each pair
 * into one value. Five moments are built this way: start, end, settling, weighing start and
 * weighing end.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class MarcDataToInfo : AbstractGenericMapper<ppmarcs, MarcInfo>
    {
        protected override MarcInfo DoTransformation(ppmarcs source, IMappingContext context)
        {
            // Each DateTime property comes from one date/time pair. For example, DATDEB_MA and
            // HEUDEB_MA become StartDatetime, and DATDPS_MA and HEUDPS_MA become
            // WeighingStartDatetime.
            return new MarcInfo()
            {
                Year = source.ANNEEV_XX,
                Center = source.CODCEN_CN,
                Number = source.NOMARC_MA,
                Label = source.LIBMAR_MA,
                Step = source.ETATMA_MA,
                Press = source.CODPRE_PR,
                Fracion = source.CODFRA_FR,
                BatchReference = source.LOTREF_MA,
                StartDatetime = MappingTools.MakeDateTime(source.DATDEB_MA, source.HEUDEB_MA),
                EndDatetime = MappingTools.MakeDateTime(source.DATFIN_MA, source.HEUFIN_MA), 
                SettlingDatetime = MappingTools.MakeDateTime(source.DATDBR_MA, source.HEUDBR_MA),
                Product = source.CODDEN_DM,
                Town = source.CODCOM_CO,
                GrapeVariety= source.CODCEP_CE,
                MajorRanking = source.CODAPP_AP,
                MajorProduct = source.MAJDEN_MA,
                MajorRecipient = source.MAJDST_MA,
                DeliveryType = source.TYPLIV_LO,
                Volume = source.VOLMAR_MA,
                RebechesVolume = source.VOLREB_MA,
                MudVolume = source.VOLBRB_MA,
                Degree = source.DEGREM_MA,
                Capacity = source.CAPACI_MA, 
                CratesCount = source.QTECAI_LO,
                DeliveredQuantity = source.QTELIV_LO,
                MustEdit = source.EDIFMA_MA, 
                VintageModified = source.MODCRU_MA,
                CustomData1 = source.PART01_MA,
                CustomData2 = source.PART02_MA,
                CustomData3 = source.PART03_MA,
                CustomData4 = source.PART04_MA,
                CustomData5 = source.PART05_MA,
                QualityNotation = source.CODNOT_NQ,
                WeighingStartDatetime = MappingTools.MakeDateTime(source.DATDPS_MA, source.HEUDPS_MA),
                WeighingEndDatetime = MappingTools.MakeDateTime(source.DATFPS_MA, source.HEUFPS_MA)
            };
        }
    }
}
