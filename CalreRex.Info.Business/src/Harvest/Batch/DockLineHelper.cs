/*
 * Validates the main dock line and the travée line assigned to a grape batch, adding every failure
 * to one ValidationResult. CheckDockLine loads the batch's center once and passes it to the
 * main-line check and then to the travée check, and both write into the same result. Each check
 * does nothing when its center flag is off. The main check also stops for marc states T and D, and
 * the travée check runs only for batches with no marc number. All lookups use managers from
 * ManagerFactory with the connection held by the injected dal.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Info.Business.Harvest.Batch
{
    /// <summary>
    /// Helper class for dock line validation in the batch input process
    /// </summary>
    internal class DockLineHelper
    {
        /// <summary>
        /// Supplies the Dal connection passed to every manager query in this class.
        /// </summary>
        private readonly IDalApports? dal;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal"></param>
        public DockLineHelper(IDalApports dal)
        {
            this.dal = dal;
        }


        /// <summary>
        /// Checks the dock line for a given grape batch
        /// </summary>
        /// <param name="grapeBatch"></param>
        /// <param name="addDeliveredKilos"></param>
        /// <returns></returns>
        public async Task<ValidationResult> CheckDockLine(GrapeBatchInfo grapeBatch, double addDeliveredKilos = 0)
        {
            ValidationResult result = new();

            // A batch with zero delivered kilos gets an empty result, so no center lookup or line
            // check runs.
            if (grapeBatch.DeliveredKilos == 0)
            {
                return result;
            }

            var centerManager = ManagerFactory.GetManager<ICenterManager>();
            var query = centerManager.GetByCode(dal!.Dal, new CenterPk()
            {
                Code = grapeBatch.Center
            });
            var centerObj = await query.GetObjectAsync();

            // Both checks add to the same result, so one batch can fail on its main line and its
            // travée at once.
            await DoCheckMainDockLine(result, grapeBatch, addDeliveredKilos, centerObj);
            await DoCheckTraveeDockLine(result, grapeBatch, addDeliveredKilos, centerObj);

            return result;
        }


        private async Task DoCheckMainDockLine(ValidationResult result, GrapeBatchInfo grapeBatch, double addDeliveredKilos, pcentre? centerObj)
        {
            // When the center's LQGEST_CN flag is false, no main dock line rule applies.
            if (!centerObj!.LQGEST_CN)
            {
                return;
            }

            if (!string.IsNullOrEmpty(grapeBatch.MarcNumber))
            {
                var marcManager = ManagerFactory.GetManager<IMarcManager>();
                var pkMarc = new MarcPk() { Year = grapeBatch.Year, Center = grapeBatch.Center, MarcNumber = grapeBatch.MarcNumber };
                var query = marcManager.GetByCode(dal!.Dal, pkMarc);
                var marc = await query.GetObjectAsync();
                // If no marc is found, the state is empty, so the check goes on as for a batch
                // without a marc.
                var state = marc?.ETATMA_MA ?? string.Empty;

                if ("T".Equals(state) || "D".Equals(state))
                {
                    // A step not concerned by grape batch
                    return;
                }
            }

            // Zero means no line was given. This is the only missing-line failure, and it ends the
            // check because there is no line to look up.
            if (grapeBatch.DockLineNumber == 0)
            {
                result.AddFailure(new("DockLineNumber", grapeBatch.DockLineNumber, $"La ligne de quai est obligatoire pour le lot {grapeBatch.Number}"));

                return;
            }

            var dockLineManager = ManagerFactory.GetManager<ICenterDockLineManager>();
            var dockLineQuery = dockLineManager.GetByCode(dal!.Dal, new CenterDockLinePk()
            {
                Center = grapeBatch.Center,
                Line = grapeBatch.DockLineNumber
            });

            var dockLine = await dockLineQuery.GetObjectAsync();
            if (dockLine is null)
            {
                result.AddFailure(new("DockLineNumber", grapeBatch.DockLineNumber, $"La ligne de quai {grapeBatch.DockLineNumber} n'existe pas pour le centre {grapeBatch.Center}"));

                return;
            }

            // A line of type "T" accepts any batch type; otherwise the types must match. For
            // example, a line of type "B" rejects a batch of type "R". There is no return here, so
            // the occupancy and capacity checks still run.
            if (!dockLine.TYPLIG_LQ.Equals(grapeBatch.BatchType) && !dockLine.TYPLIG_LQ.Equals("T"))
            {
                result.AddFailure(new("DockLineNumber", grapeBatch.DockLineNumber, $"La ligne de quai {dockLine.NUMAFF_LQ} ne peut pas recevoir les lots de type {grapeBatch.BatchType}"));
            }

            // Maps each batch number already on this line, for this year and center, to its
            // quantity.
            var dictQuantityByBatch = await dockLineManager.GetQuantityByBatch(dal.Dal, grapeBatch.Year, grapeBatch.Center, grapeBatch.DockLineNumber);
            // A non-empty map without this batch means another batch holds the line, unless
            // MULTIP_LQ allows several batches. The message names only the first key.
            if (dictQuantityByBatch.Count > 0 && !dictQuantityByBatch.Keys.Contains(grapeBatch.Number) && !dockLine.MULTIP_LQ)
            {
                result.AddFailure(new("DockLineNumber", grapeBatch.DockLineNumber, $"La ligne de quai {dockLine.NUMAFF_LQ} est déjà occupée par le lot {dictQuantityByBatch.Keys.First()}"));
            }

            // Capacity is checked only when LQGDEP_CN is "AM" and the capacity is positive.
            // Example: 3000 and 1500 kg already on the line plus 800 added gives 5300, which is
            // over 5000 and raises a warning, not an error.
            if (centerObj.LQGDEP_CN.Equals("AM") && dockLine.CAPACI_LQ > 0)
            {
                var total = dictQuantityByBatch.Sum(x => x.Value) + addDeliveredKilos;
                if (total > dockLine.CAPACI_LQ)
                {
                    result.AddFailure(new("DockLineNumber", grapeBatch.DockLineNumber, $"La capacité de ligne de quai {dockLine.NUMAFF_LQ} est dépassée. Kilos apportés: {total} Kg > capacité ligne: {dockLine.CAPACI_LQ} Kg", FailureLevel.Warning));
                }
            }
        }


        private async Task DoCheckTraveeDockLine(ValidationResult result, GrapeBatchInfo grapeBatch, double addDeliveredKilos, pcentre? centerObj)
        {
            // Unlike the main line, a travée number of zero is not a failure; the check is simply
            // skipped.
            if (!centerObj!.TRVGST_CN || !string.IsNullOrEmpty(grapeBatch.MarcNumber) || grapeBatch.TraveeLineNumber == 0)
            {
                return;
            }

            var dockLineManager = ManagerFactory.GetManager<ICenterDockLineManager>();
            // Travée numbers are looked up in the same dock line table as main lines, keyed by
            // center and line number.
            var dockLineQuery = dockLineManager.GetByCode(dal!.Dal, new CenterDockLinePk()
            {
                Center = grapeBatch.Center,
                Line = grapeBatch.TraveeLineNumber
            });

            var dockLine = await dockLineQuery.GetObjectAsync();
            if (dockLine is null)
            {
                result.AddFailure(new("TraveeLineNumber", grapeBatch.TraveeLineNumber, $"La travée {grapeBatch.TraveeLineNumber} n'existe pas pour le centre {grapeBatch.Center}"));

                return;
            }

            if (!dockLine.TYPLIG_LQ.Equals(grapeBatch.BatchType) && !dockLine.TYPLIG_LQ.Equals("T"))
            {
                result.AddFailure(new("TraveeLineNumber", grapeBatch.TraveeLineNumber, $"La travée {dockLine.NUMAFF_LQ} ne peut pas recevoir les lots de type {grapeBatch.BatchType}"));
            }

            var grapesManager = ManagerFactory.GetManager<IGrapesBatchManager>();
            var options = new FindOptions();
            // Looks for any other batch of the same year and center on this travée. Excluding the
            // batch's own number lets it be validated again without clashing with itself.
            options.Where(Criteria.Equals(PbplotsFields.ANNEEV_XX, grapeBatch.Year))
                .And(Criteria.Equals(PbplotsFields.CODCEN_CN, grapeBatch.Center))
                .And(Criteria.Different(PbplotsFields.NUMLOT_LO, grapeBatch.Number))
                .And(Criteria.Equals(PbplotsFields.LIGTRV_LQ, grapeBatch.TraveeLineNumber));
            var bexists = await grapesManager.CheckIfExistsAsync(dal!.Dal, options);
            if (bexists)
            {
                // A travée takes one batch only; there is no multi-batch flag or capacity rule
                // here.
                result.AddFailure(new("TraveeLineNumber", grapeBatch.TraveeLineNumber, $"La travée {dockLine.NUMAFF_LQ} est déjà occupée par un lot"));
            }
        }
    }
}
