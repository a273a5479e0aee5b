/*
 * Finds the stored weighing ventilation lines named in a batch transfer request and pairs each one
 * with its transfer line. The same four keys are used in the query and in both in-memory lookups:
 * bill number, weighing palette identifier, line number as three-digit zero-padded text, and
 * ventilation type. The query is limited to the source batch's year and center. For any line with
 * no explicit quantity, the amount to move falls back to the ventilation line's net weight.
 */
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using BriroDor.Base;
using CalreRex.Info.Model.Harvest;
using Id.Common.Query;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Entities;
using BriroDor.Validation;
using CalreRex.Info.Model.Harvest;
using Id.Common;
using Id.Common.Condition;
using Id.Common.Query.Filter;
using Id.Common.Validation;
using Id.Common.Mapping;
using Id.Common.Query.Criteria;
using CalreRex.Info.Business.Harvest.Marc;

namespace CalreRex.Info.Business.Harvest.Batch
{
    internal class BatchTransferHelper
    {
        private readonly IDalApports dal;

        public BatchTransferHelper(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Builds one AND criterion per transfer line and combines them with OR, so a single query
        /// loads every requested line.
        /// </summary>
        public async Task<IList<CalreRex.Data.Entities.Manager.Harvest.Weighing.WeightLineData>> GetVentilationLines(BatchTransferModel transfer)
        {
            var m = ManagerFactory.GetManager<IWeighingVentilationManager>();
            var options = new FindOptions();

            var crits = new List<IQueryCriterion>();

            foreach (var l in transfer.Lines)
            {
                crits.Add(Criteria.And(
                        Criteria.Equals(PbpventFields.NUMERO_BP, l.BillNumber),
                        Criteria.Equals(PbpventFields.IDTAPP_BP, l.WeighingPaletteIdentifier),
                        Criteria.Equals(PbpventFields.NUMLIG_BP, l.LineNumber.ToString("000")),
                        Criteria.Equals(PbpventFields.TYPVTL_BP, l.LineType)));
            }


            // Year and center come only from the source batch, so the lines are always looked up
            // on the source side.
            options
                .Where(Criteria.Equals(PbpventFields.ANNEEV_XX, transfer.Source.Year))
                .And(Criteria.Equals(PbpventFields.CNTPES_XX, transfer.Source.Center))
                .And(Criteria.Or(crits));

            return await m.GetWeighings(dal.Dal, null, null, options).ToListAsync();
        }

        public decimal GetQuantityToTransfer(WeighingDetailLineInfo weighing, IList<WeighingLineTransfer> lines)
        {
            var line = GetTransferLine(weighing, lines);
            // A transfer line with no quantity moves the whole net weight. For example, a null
            // Quantity with a NetWeight of 1250 gives 1250.
            return line.Quantity ?? (decimal)weighing.Ventilation.NetWeight;
        }


        /// <summary>
        /// Returns the first transfer line whose four keys match the weighing, or null if none
        /// does.
        /// </summary>
        public WeighingLineTransfer GetTransferLine(WeighingDetailLineInfo weighing, IList<WeighingLineTransfer> lines)
        {
            return lines.Where(l => l.BillNumber.Equals(weighing.Header.BillNumber)
                && l.WeighingPaletteIdentifier.Equals(weighing.Palette.Identifier)
                && l.LineNumber.ToString("000").Equals(weighing.Ventilation.LineNumber)
                && l.LineType.Equals(weighing.Ventilation.VentilationType))
                .FirstOrDefault();
        }

        /// <summary>
        /// Does the reverse lookup, from a transfer line to its loaded record, using the same keys;
        /// returns null when no record matches.
        /// </summary>
        internal WeightLineData GetVentilationLine(WeighingLineTransfer detail, IList<WeightLineData> lines)
        {
            return lines.Where(v => v.Bill.NUMERO_BP.Equals(detail.BillNumber)
                    && v.Palette.IDTAPP_BP.Equals(detail.WeighingPaletteIdentifier)
                    && v.Ventilation.NUMLIG_BP.Equals(detail.LineNumber.ToString("000"))
                    && v.Ventilation.TYPVTL_BP.Equals(detail.LineType)).FirstOrDefault();
        }
    }
}
