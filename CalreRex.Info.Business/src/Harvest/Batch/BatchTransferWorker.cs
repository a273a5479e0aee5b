/*
 * Reads and performs transfers of weighing lines (pbpvent) between grape batches, keeping a header
 * (ptslote) and one detail (ptslotd) per moved line. GetAll and Get read headers by year and
 * origin center, optionally filling their details through FillDetails. Transfer validates the
 * request, resolves the requested lines through BatchTransferHelper and updates or creates the
 * pbpvent rows. It then writes the header and its details and returns the stored transfer through
 * Get. Transfer numbers and new line numbers come from scanning existing rows for the highest
 * number, so both depend on what has already been saved.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using BriroDor.Base;
using Id.Common;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using Id.Security.Base;

namespace CalreRex.Info.Business.Harvest.Batch
{
    /// <summary>
    /// Moves weighing lines from one grape batch to another and keeps a trace of each transfer:
    /// a line transferred in full changes batch, a partial quantity is split into a new line on
    /// the destination batch.
    /// </summary>
    public class BatchTransferWorker(IDalBase dalBase, IDalApports dal, IMediator mediator)
    {
        /// <summary>
        /// When withDetails is set, details are loaded with one extra query per transfer.
        /// </summary>
        public async Task<IList<BatchTransferInfo>> GetAll(string year, string center, bool withDetails)
        {
            var options = new FindOptions();
            options.Where(Criteria.Equals(nameof(ptslote.ANNEEV_XX), year))
                .And(Criteria.Equals(nameof(ptslote.ORICEN_TE), center));
            var headers = await ManagerFactory.GetManager<IGrapesBatchTransferHeaderManager>().GetAllAsync(dal.Dal, options);
            var result = MapperFacade.MapList<ptslote, BatchTransferInfo>(headers);
            if (withDetails)
            {
                foreach (var transfer in result)
                {
                    await FillDetails(transfer);
                }
            }
            return result;
        }

        public async Task<BatchTransferInfo> Get(string year, string center, string number, bool withDetails)
        {
            var options = new FindOptions();
            options.Where(Criteria.Equals(nameof(ptslote.ANNEEV_XX), year))
                .And(Criteria.Equals(nameof(ptslote.ORICEN_TE), center))
                .And(Criteria.Equals(nameof(ptslote.NUMTRS_TE), number));
            // Year, origin center and number select the header, and only the first match is kept.
            var header = (await ManagerFactory.GetManager<IGrapesBatchTransferHeaderManager>().GetAllAsync(dal.Dal, options)).FirstOrDefault();
            if (header == null)
            {
                // Null when no header matches.
                return null;
            }

            var result = MapperFacade.Map<ptslote, BatchTransferInfo>(header);
            if (withDetails)
            {
                await FillDetails(result);
            }
            return result;
        }

        /// <summary>
        /// Validates the transfer, then moves or splits each requested line and records the
        /// transfer with one detail per line.
        /// </summary>
        public async Task<BatchTransferInfo> Transfer(BatchTransferModel transfer)
        {
            // Validation runs before any row is read or written, and any failure aborts with a
            // DataValidationException carrying the validation result.
            var validation = new ValidationResult();
            await new BatchTransferValidator(dal).Validate(transfer, validation);
            if (!validation.IsValid)
            {
                throw new DataValidationException(validation);
            }

            var helper = new BatchTransferHelper(dal);
            // The candidate lines are loaded once, and GetVentilationLine then picks each
            // requested line out of this set.
            var lines = await helper.GetVentilationLines(transfer);
            // May be null when the request names no machine and the destination center has none
            // flagged for transfers.
            string machine = await GetWeighingMachine(transfer);
            string user = LoginValidation.GetCurrentUserCode();

            // Built first so that every detail can take its IDTTRS_TE, but stored only after all
            // lines are processed.
            var header = new ptslote
            {
                IDTTRS_TE = IdGen.GetId(),
                ANNEEV_XX = transfer.Source.Year,
                NUMTRS_TE = await NextNumber(transfer.Source.Year, transfer.Source.Center),
                ORICEN_TE = transfer.Source.Center,
                ORILOT_TE = transfer.Source.Number,
                DSTCEN_TE = transfer.Destination.Center,
                DSTLOT_TE = transfer.Destination.Number,
                QCREAT_XX = Common.Tools.Common.Utils.GetTrace()
            };

            var ventilationManager = ManagerFactory.GetManager<IWeighingVentilationManager>();
            var details = new List<ptslotd>();
            foreach (var line in transfer.Lines)
            {
                var data = helper.GetVentilationLine(line, lines);
                var ventilation = data.Ventilation;
                // No quantity means the whole net weight of the line.
                decimal quantity = line.Quantity ?? (decimal)ventilation.PDSNET_BP;

                var moved = ventilation;
                // A smaller quantity splits the line: for a net weight of 1000 and a quantity of
                // 300, a copy of 300 goes to the destination and the source keeps 700. A quantity
                // equal to or above the net weight moves the line itself with its full weight.
                if (quantity < (decimal)ventilation.PDSNET_BP)
                {
                    // A JSON round trip gives an independent copy, so the changes below leave the
                    // source line untouched.
                    moved = System.Text.Json.JsonSerializer.Deserialize<pbpvent>(System.Text.Json.JsonSerializer.Serialize(ventilation));
                    // The record number is cleared so that the copy does not carry the source
                    // row's number.
                    moved.NUMENR_XX = 0;
                    // The copy keeps the NUMERO_BP, IDTAPP_BP and TYPVTL_BP of the source but gets
                    // the next free NUMLIG_BP under them.
                    moved.NUMLIG_BP = await NextLineNumber(ventilation);
                    moved.PDSNET_BP = (double)quantity;
                    // NBRCAI_BP stays wholly on the source line, and the copy starts at 0.
                    moved.NBRCAI_BP = 0;
                    ventilation.PDSNET_BP -= (double)quantity;
                    await ventilationManager.UpdateAsync(dal.Dal, ventilation);
                }

                // Origin data and destination batch are set the same way for a moved line and for
                // a split copy; the machine here may be null.
                moved.ORGBON_BP = ventilation.NUMERO_BP;
                moved.ORGCNT_BP = transfer.Source.Center;
                moved.ORGLOT_BP = transfer.Source.Number;
                moved.ORGBSC_BP = machine;
                moved.ORGUTI_BP = user;
                moved.CNTPES_XX = transfer.Destination.Center;
                moved.LOTPES_BP = transfer.Destination.Number;
                // Reference equality tells a whole-line move, saved as an update, apart from a
                // split copy, saved as a new row.
                if (moved == ventilation)
                {
                    await ventilationManager.UpdateAsync(dal.Dal, moved);
                }
                else
                {
                    await ventilationManager.CreateAsync(dal.Dal, moved);
                }

                // For a whole-line move, the origin and destination fields hold the same values
                // because moved and ventilation are one object; for a split, they differ only in
                // the line number.
                details.Add(new ptslotd
                {
                    IDTTRS_TE = header.IDTTRS_TE,
                    IDTDET_TD = IdGen.GetId(),
                    ORINBP_TD = ventilation.NUMERO_BP,
                    ORIIDT_TD = ventilation.IDTAPP_BP,
                    ORINLI_TD = ventilation.NUMLIG_BP,
                    ORITVT_TD = ventilation.TYPVTL_BP,
                    DSTNBP_TD = moved.NUMERO_BP,
                    DSTIDT_TD = moved.IDTAPP_BP,
                    DSTNLI_TD = moved.NUMLIG_BP,
                    DSTTVT_TD = moved.TYPVTL_BP
                });
            }

            // The header and details are written only after every line has been updated or
            // created.
            await ManagerFactory.GetManager<IGrapesBatchTransferHeaderManager>().CreateAsync(dal.Dal, header);
            await ManagerFactory.GetManager<IGrapesBatchTransferDetailManager>().CreateAllAsync(dal.Dal, details);

            // Read back with details so the caller gets the stored header and lines.
            return await Get(header.ANNEEV_XX, header.ORICEN_TE, header.NUMTRS_TE, true);
        }

        private async Task FillDetails(BatchTransferInfo transfer)
        {
            var options = new FindOptions();
            // Details are matched on the Identifier of the mapped transfer.
            options.Where(Criteria.Equals(nameof(ptslotd.IDTTRS_TE), transfer.Identifier));
            var details = await ManagerFactory.GetManager<IGrapesBatchTransferDetailManager>().GetAllAsync(dal.Dal, options);
            transfer.Details = MapperFacade.MapList<ptslotd, BatchTransferDetailInfo>(details);
        }

        /// <summary>
        /// The machine of the request, or else the transfer machine of the destination center.
        /// </summary>
        private async Task<string> GetWeighingMachine(BatchTransferModel transfer)
        {
            if (!string.IsNullOrEmpty(transfer.WeighingMachine))
            {
                return transfer.WeighingMachine;
            }

            var options = new FindOptions();
            // Takes the first machine of the destination center with TRANSF_BC set, or null when
            // there is none.
            options.Where(Criteria.Equals(PbasculFields.CODCEN_CN, transfer.Destination.Center))
                .And(Criteria.Equals(PbasculFields.TRANSF_BC, true));
            var machine = (await ManagerFactory.GetManager<IWeighingMachineManager>().GetAllAsync(dal.Dal, options)).FirstOrDefault();
            return machine?.CODBSC_BC;
        }

        /// <summary>
        /// Transfers are numbered per year and origin center.
        /// </summary>
        private async Task<string> NextNumber(string year, string center)
        {
            var options = new FindOptions();
            options.Where(Criteria.Equals(nameof(ptslote.ANNEEV_XX), year))
                .And(Criteria.Equals(nameof(ptslote.ORICEN_TE), center));
            var headers = await ManagerFactory.GetManager<IGrapesBatchTransferHeaderManager>().GetAllAsync(dal.Dal, options);
            // Numbers that do not parse count as 0: existing "1", "2" and "X" give "3", and no
            // header gives "1". The result is not zero-padded.
            int last = headers.Select(h => int.TryParse(h.NUMTRS_TE, out int n) ? n : 0).DefaultIfEmpty(0).Max();
            return (last + 1).ToString();
        }

        /// <summary>
        /// The next line number of the bill and palette of the line, on three digits.
        /// </summary>
        private async Task<string> NextLineNumber(pbpvent ventilation)
        {
            var options = new FindOptions();
            options.Where(Criteria.Equals(PbpventFields.ANNEEV_XX, ventilation.ANNEEV_XX))
                .And(Criteria.Equals(PbpventFields.NUMERO_BP, ventilation.NUMERO_BP))
                .And(Criteria.Equals(PbpventFields.IDTAPP_BP, ventilation.IDTAPP_BP));
            var lines = await ManagerFactory.GetManager<IWeighingVentilationManager>().GetAllAsync(dal.Dal, options);
            int last = lines.Select(l => int.TryParse(l.NUMLIG_BP, out int n) ? n : 0).DefaultIfEmpty(0).Max();
            // Existing "001" and "004" give "005"; past 999, the format yields four digits, such
            // as "1000".
            return (last + 1).ToString("000");
        }
    }
}
