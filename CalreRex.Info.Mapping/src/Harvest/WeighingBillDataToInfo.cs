/*
 * Converts a pbpesee weighing bill row into a WeighingBillInfo. It copies the header columns,
 * joins the bill and weighing date/time column pairs with MappingTools.MakeDateTime, and converts
 * the net weight and crate count. A trace block is added only when the row names a trace user.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;
using System;

namespace CalreRex.Info.Mapping.Harvest
{
    public class WeighingBillDataToInfo : AbstractGenericMapper<pbpesee, WeighingBillInfo>
    {
        protected override WeighingBillInfo DoTransformation(pbpesee source, IMappingContext context)
        {
            // PDSNET_BP is converted to decimal and NBRCAI_BP to int. BillDateTime and
            // WeighingDateTime keep whatever MakeDateTime returns, unlike the trace instant below.
            WeighingBillInfo dest = new WeighingBillInfo()
            {
                Year = source.ANNEEV_XX,
                Center = source.CNTPES_XX,
                DocNumber = source.NUMERO_BP,
                WeighingMachine = source.CODBSC_BC,
                User = source.CODUTI_UT,
                Harvester = source.LIVREU_XX,
                BillDateTime = MappingTools.MakeDateTime(source.DATBON_BP, source.HEUBON_BP),
                WeighingDateTime = MappingTools.MakeDateTime(source.DATPES_BP, source.HEUPES_BP),
                WeighingCounter = source.CPTPES_BP,
                HarvesterCounter = source.CPTLIV_BP,
                Observations1 = source.OBSBP1_XX,
                Observations2 = source.OBSBP2_XX,
                DeliveryForm = source.NUMREF_BP,
                Vehicle = source.NUMVEH_BP,
                VehicleCode = source.CODVEH_VH,
                CustomData1 = source.PART01_BP,
                CustomData2 = source.PART02_BP,
                CustomData3 = source.PART03_BP,
                CustomData4 = source.PART04_BP,
                CustomData5 = source.PART05_BP,
                NetWeight= (decimal)source.PDSNET_BP,
                CratesCount = (int)source.NBRCAI_BP,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };

            // TRCUTI_BP being non-empty is the sign that a trace exists. When it is empty, the
            // trace observations and the trace date/time are ignored.
            if(!String.IsNullOrEmpty(source.TRCUTI_BP))
            {
                // .Value is taken on the combined trace date and time, so whenever a trace user is
                // set, TRCDAT_BP and TRCHEU_BP must yield a value from MakeDateTime.
                dest.Trace = new WeighingBillTraceInfo()
                {
                    User = source.TRCUTI_BP,
                    Observations = source.TRCOBS_BP,
                    TraceDateTime = MappingTools.MakeDateTime(source.TRCDAT_BP, source.TRCHEU_BP).Value
                };
            }

            return dest;
        }
    }
}
