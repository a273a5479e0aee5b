/*
 * Flattens a WeightLineData, which holds three rows (Bill, Palette and Ventilation), into one
 * WeighingDetailLineInfo with a nested object per row. Each column is copied as is, except the
 * bill and weighing date/time pairs, which MappingTools.MakeDateTime joins into one value each.
 */
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class WeighingDetailLineDataToInfo : AbstractGenericMapper<WeightLineData, WeighingDetailLineInfo>
    {
        protected override WeighingDetailLineInfo DoTransformation(WeightLineData source, IMappingContext context)
        {
            // Bill, Palette and Ventilation are all dereferenced with no check, so all three must
            // be present on the source. Ventilation keeps the raw TYPVTL_BP and TYPLIV_BP codes.
            // It does not split them the way WeighingVentilationDataToInfo does, where TYPVTL_BP
            // selects the sharecropper or lessor part and TYPLIV_BP is parsed to an enum.
            return new WeighingDetailLineInfo()
            {
                Header = new WeighingDetailLineInfo.WeighingBillInfo()
                {
                    Year = source.Bill.ANNEEV_XX,
                    Center = source.Bill.CNTPES_XX,
                    BillNumber = source.Bill.NUMERO_BP,
                    Harvester = source.Bill.LIVREU_XX,
                    User = source.Bill.CODUTI_UT,
                    BillDatetime = MappingTools.MakeDateTime(source.Bill.DATBON_BP, source.Bill.HEUBON_BP),
                    WeighingDatetime = MappingTools.MakeDateTime(source.Bill.DATPES_BP, source.Bill.HEUPES_BP),
                    WeighingMachine = source.Bill.CODBSC_BC,
                    ReferenceNumber = source.Bill.NUMREF_BP
                },
                Palette = new WeighingDetailLineInfo.WeighingPaletteInfo()
                {
                    Identifier = source.Palette.IDTAPP_BP,
                    LineNumber = source.Palette.NUMLIG_BP,
                    InputNumber = source.Palette.NUMSAI_BP,
                    GrapeVariety = source.Palette.CODCEP_CE,
                    HarvestTeam = source.Palette.CODEQU_EQ,
                    PaletteNumber = source.Palette.NUMPAL_BP,
                    HarvestSurfaceThird = source.Palette.SRFCTI_BP,
                    HarvestSurfaceIdentifier = source.Palette.SRFCID_BP,
                    CartageNumber = source.Palette.NUMCHR_BP
                },
                Ventilation = new WeighingDetailLineInfo.WeighingVentilationInfo()
                {
                    LineNumber = source.Ventilation.NUMLIG_BP,
                    VentilationType = source.Ventilation.TYPVTL_BP,
                    LineType = source.Ventilation.TYPLIV_BP,
                    Harvester = source.Ventilation.CODTIE_TI,
                    DutySurfaceIdentifier = source.Ventilation.IDENTP_SU,
                    Recipient = source.Ventilation.DESTIN_XX,
                    CommitmentRule = source.Ventilation.CODRGL_RL,
                    Product = source.Ventilation.CODDEN_DM,
                    Ranking = source.Ventilation.CODAPP_AP,
                    Batch = source.Ventilation.LOTPES_BP,
                    NetWeight = source.Ventilation.PDSNET_BP,
                    CratesCount = source.Ventilation.NBRCAI_BP
                }
            };
        }
    }
}
