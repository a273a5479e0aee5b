/*
 * Converts a pbprapp palette row into a WeighingPaletteInfo, grouping its columns into
 * characteristics, quantities and identification sub-objects. The harvest date and time columns
 * are joined with MappingTools.MakeDateTime. A trace block is added only when the row records a
 * trace type.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;
using Id.Common.Tools;
using System;

namespace CalreRex.Info.Mapping.Harvest
{
    public class WeighingPaletteDataToInfo : AbstractGenericMapper<pbprapp, WeighingPaletteInfo>
    {
        protected override WeighingPaletteInfo DoTransformation(pbprapp source, IMappingContext context)
        {
            // SRFCTI_BP and SRFCID_BP together form the surface identifier. The gross weight, net
            // weight and weight before sorting are converted to decimal.
            WeighingPaletteInfo dest = new WeighingPaletteInfo()
            {
                Identifier = source.IDTAPP_BP,
                DeletionTrace = source.TRCNSU_BP,
                Characteristics = new WeighingPaletteInfo.WeighingPaletteCharacteristicsInfo()
                {
                    GrapeVariety = source.CODCEP_CE,
                    Surface = new WeighingPaletteInfo.SurfaceIdentifier
                    {
                        Harvester = source.SRFCTI_BP,
                        Identifier = source.SRFCID_BP
                    },
                    HarvestDate = MappingTools.MakeDateTime(source.DATCTT_BP, source.HEUCTT_BP),
                    HarvestTeam = source.CODEQU_EQ,
                    HarvestFollowUpPalette = source.IDTPAL_MP
                },
                Quantities = new WeighingPaletteInfo.WeighingPaletteQuantityInfo()
                {
                    PaletteType = source.TYPPAL_BP,
                    PalettesCount = source.NBRPAL_BP,
                    CrateType = source.TYPCAI_BP,
                    CratesCount = source.NBRCAI_BP,
                    GrossWeight = (decimal)source.PDSBRT_BP,
                    NetWeight = (decimal)source.PDSNET_BP,
                    WeightBeforeSorting = (decimal)source.PDSATR_BP
                },
                Identification = new WeighingPaletteInfo.WeighingPaletteIdentificationInfo()
                {
                    CenterCounter = source.NUMSAI_BP,
                    PaletteNumber = source.NUMPAL_BP,
                    CartageNumber = source.NUMCHR_BP
                },
                Comment = source.COMETQ_BP,
                Temporary = source.LIGTMP_BP
            };

            // TRCTYP_BP being non-empty marks a trace. Its code is parsed into TraceType by
            // EnumHelper.ToEnum, and the other TRC* columns are ignored when it is empty.
            if(!String.IsNullOrEmpty(source.TRCTYP_BP))
            {
                // .Value is taken on the trace instant, so any row with a trace type must also
                // yield a value from TRCDAT_BP and TRCHEU_BP through MakeDateTime.
                dest.Trace = new WeighingPaletteInfo.TraceInformations()
                {
                    Type = EnumHelper.ToEnum<WeighingPaletteInfo.TraceType>(source.TRCTYP_BP),
                    Instant = MappingTools.MakeDateTime(source.TRCDAT_BP, source.TRCHEU_BP).Value,
                    Comment = source.TRCOBS_BP,
                    User= source.TRCUTI_BP
                };
            }

            return dest;
        }
    }
}
