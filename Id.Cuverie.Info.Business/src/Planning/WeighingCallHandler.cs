/*
 * Recomputes the state of weighing calls (planap headers) and their grouping rows (planrg) from
 * removal request lines (plande). UpdateSituation selects a centre's calls, optionally narrowed by
 * call number and tank. For each call, it re-reads the removal lines, refreshes movement data on
 * lines that carry a movement, and totals requested, assigned and removed volumes. It then derives
 * three situation codes and saves both the lines and the header. UpdateGrouping deletes and
 * rebuilds the centre's grouping rows from dated removal lines, summing kilos and volume into the
 * row GroupingHelper returns for each line.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Planning
{
    public class WeighingCallHandler
    {
        /// <summary>
        /// Managers are given dal.Dal, not this wrapper itself.
        /// </summary>
        private IDalCuverie dal;

        public WeighingCallHandler(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// A null or empty call number or tank adds no filter, so all of the centre's calls are
        /// processed.
        /// </summary>
        public async Task UpdateSituation(string centre, string? numeroMarc = null, string? tank = null)
        {
            var manager = ManagerFactory.GetManager<IWeighingCallHeaderManager>();

            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.Equals(PlanapFields.CODTIE_TI, centre));
            if (!string.IsNullOrEmpty(numeroMarc))
            {
                options.AddCriterion(Criteria.Equals(PlanapFields.NOMARC_PL, numeroMarc));
            }
            if (!string.IsNullOrEmpty(tank))
            {
                options.AddCriterion(Criteria.Equals(PlanapFields.CODCUV_CU, tank));
            }
            // query all calls matching the criterias.
            var plans = await manager.GetAllAsync(dal.Dal, options);

            // Calls are processed one at a time. Each header is saved inside
            // UpdateSingleSituationIndicators and then saved again by the bulk update below.
            foreach (var p in plans)
            {
                await UpdateSingleSituation(p);
            }

            await manager.UpdateAllAsync(dal.Dal, plans);
        }

        private async Task UpdateSingleSituation(planap p)
        {
            var manager = ManagerFactory.GetManager<IRemovalRequestManager>();

            FindOptions options = new FindOptions();
            // Centre plus call number (NOMARC_PL) is what ties removal lines to this header.
            options.AddCriterion(Criteria.Equals(PlandeFields.CODTIE_TI, p.CODTIE_TI));
            options.AddCriterion(Criteria.Equals(PlandeFields.NOMARC_PL, p.NOMARC_PL));
            // query all removal request for selected call.

            var details = await manager.GetAllAsync(dal.Dal, options);

            // check all removal request details.
            // if all details have been computed, check consistency of removal request header and update it.
            var mvtManager = ManagerFactory.GetManager<IMovementManager>();

            // The totals are reset before summing, so running the method again recomputes them
            // instead of adding on top of old values.
            p.VOLDEM_PL = 0;
            p.VOLAFF_PL = 0;
            p.VOLENL_PL = 0;

            IList<plande> toUpdate = new List<plande>();

            foreach (var det in details)
            {
                // Only lines with a removal date count. All of them add to VOLDEM_PL, but only
                // those with a movement can add to VOLAFF_PL or VOLENL_PL.
                if (!string.IsNullOrEmpty(det.DATENL_PL))
                {
                    p.VOLDEM_PL += det.VOLUME_PV;
                    if (!string.IsNullOrEmpty(det.NUMMVT_MV))
                    {
                        var mvt = await mvtManager.GetByCode(dal.Dal, new MovementPk() { Identifier = det.NUMMVT_MV }).GetObjectAsync();
                        // When the movement exists, its fields are copied onto the line and its
                        // removed flag decides the bucket. For example, 2.0 removed plus 1.5 not
                        // removed gives VOLENL 2.0, VOLAFF 1.5 and VOLDEM 3.5. When the movement
                        // is missing, the line is unlinked and its counters are cleared, so it
                        // counts only toward VOLDEM.
                        if (mvt != null)
                        {
                            det.CODCIT_CI = mvt.CODCIT_CI;
                            det.PREGRP_MV = mvt.PREGRP_MV;
                            det.ENLEVE_PV = mvt.ENLEVE_MV;
                            det.CPRTOP_MV = mvt.CPRTOP_MV;

                            if (MappingTools.StringToBool(det.ENLEVE_PV))
                            {
                                p.VOLENL_PL += det.VOLUME_PV;
                            }
                            else
                            {
                                p.VOLAFF_PL += det.VOLUME_PV;
                            }
                        }
                        else
                        {
                            //update removal details
                            det.NUMMVT_MV = "";
                            det.NUMREG_PV = "";
                            det.PREGRP_MV = MappingTools.BoolToString(false);
                            det.NUMGRP_MP = "";
                            det.ENLEVE_PV = MappingTools.BoolToString(false);
                            det.CPRTOP_MV = "";
                            det.VOLCPT_01 = 0;
                            det.VOLCPT_02 = 0;
                            det.VOLCPT_03 = 0;
                            det.VOLCPT_04 = 0;
                            det.VOLCPT_05 = 0;
                            det.VOLCPT_06 = 0;
                            det.VOLCPT_07 = 0;
                            det.VOLCPT_08 = 0;
                            det.VOLCPT_09 = 0;
                            det.VOLCPT_10 = 0;
                            det.VOLCPT_11 = 0;
                            det.VOLCPT_12 = 0;
                        }

                        // Both refreshed lines and unlinked lines are saved. Lines without a date
                        // or a movement are left as they are.
                        toUpdate.Add(det);
                    }
                }
            }

            if (toUpdate.Count > 0)
            {
                await manager.UpdateAllAsync(dal.Dal, toUpdate);
            }

            await UpdateSingleSituationIndicators(p);
        }

        private async Task UpdateSingleSituationIndicators(planap p)
        {
            // Volumes are rounded to two decimals and floored at zero before being compared with
            // VOLTOT_PL.
            p.VOLDEM_PL = Math.Max(0, Math.Round(p.VOLDEM_PL, 2));
            p.VOLAFF_PL = Math.Max(0, Math.Round(p.VOLAFF_PL, 2));
            p.VOLENL_PL = Math.Max(0, Math.Round(p.VOLENL_PL, 2));

            // update situation header.
            if (MappingTools.StringToBool(p.CONSER_PL))
            {
                // A true CONSER_PL forces situation 1 whatever the volumes are.
                p.SITUA1_PL = 1;
            }
            else if (p.VOLDEM_PL <= 0)
            {
                p.VOLDEM_PL = 0;
                // Situation 2 means no requested volume.
                p.SITUA1_PL = 2;
            }
            else if (p.VOLAFF_PL + p.VOLENL_PL < p.VOLTOT_PL)
            {
                // Assigned plus removed is still below the total here. Example with VOLTOT 10,
                // VOLAFF 3 and VOLENL 2: a VOLDEM of 8 gives 3, while a VOLDEM of 12 gives 4.
                if (p.VOLDEM_PL < p.VOLTOT_PL)
                {
                    p.SITUA1_PL = 3;
                }
                else // p.VOLDEM_PL >= p.VOLTOT_PL
                {
                    p.SITUA1_PL = 4;
                }

            }
            else // (p.VOLAFF_PL + p.VOLENL_PL >= p.VOLTOT_PL)
            {
                // Situation 0 means assigned plus removed covers the total.
                p.SITUA1_PL = 0;
            }

            // SITUA2 is 0 when nothing is assigned, 1 when part of the total is assigned, and 2
            // when the assigned volume reaches or exceeds the total. SITUA3 follows the same scale
            // for removed volume.
            if (p.VOLAFF_PL > 0)
            {
                if (p.VOLAFF_PL < p.VOLTOT_PL)
                {
                    p.SITUA2_PL = 1;
                }
                else
                {
                    p.SITUA2_PL = 2;
                }
            }
            else
            {
                p.VOLAFF_PL = 0;
                p.SITUA2_PL = 0;
            }

            if (p.VOLENL_PL > 0)
            {
                if (p.VOLENL_PL < p.VOLTOT_PL)
                {
                    p.SITUA3_PL = 1;
                }
                else
                {
                    p.SITUA3_PL = 2;
                }
            }
            else
            {
                p.VOLENL_PL = 0;
                p.SITUA3_PL = 0;
            }

            // The header is written here for every call, so a single-call recompute is persisted
            // even without the caller's bulk update.
            await ManagerFactory.GetManager<IWeighingCallHeaderManager>().UpdateAsync(dal.Dal, p);
        }

        public async Task UpdateGrouping(string centre, string? date = null, string? tank = null)
        {
            FindOptions options = new FindOptions();
            // The same options serve the grouping delete and the removal-line read, so both use
            // the centre, removal date and tank filters.
            options.AddCriterion(Criteria.Equals(PlanrgFields.CODTIE_TI, centre));
            // query only enlevement.
            options.AddCriterion(Criteria.Different(PlanapFields.DATENL_PL, ""));
            if (!string.IsNullOrEmpty(date))
            {
                options.AddCriterion(Criteria.Equals(PlanapFields.DATENL_PL, date));
            }
            if (!string.IsNullOrEmpty(tank))
            {
                options.AddCriterion(Criteria.Equals(PlanapFields.CODCUV_CU, tank));
            }

            var grpManager = ManagerFactory.GetManager<IWeighingCallGroupingManager>();

            // Existing grouping rows are deleted first, so rebuilding does not duplicate them.
            await grpManager.DeleteAllAsync(dal.Dal, options);

            // get all removal request detail lines.
            var details = await ManagerFactory.GetManager<IRemovalRequestManager>().GetAllAsync(dal.Dal, options);

            var helper = new GroupingHelper(dal);
            IList<planrg> groupings = new List<planrg>();
            foreach (var det in details)
            {
                // The helper is given the groupings list that is created at the end, and it
                // returns the row this line is added to. Its kilos and volume are summed here.
                var grp = await helper.GetGroupingLine(groupings, det);
                grp.NKILOS_PV += det.NKILOS_PV;
                grp.VOLUME_PV += det.VOLUME_PV;
            }

            // This runs even when no lines were found, unlike the guarded bulk calls elsewhere.
            await grpManager.CreateAllAsync(dal.Dal, groupings);
        }
    }
}
