/*
 * Keeps per-centre commitment totals (engtot rows) in step with removal request lines (plande).
 * ComputeTotal rebuilds a centre's totals from scratch: it deletes the centre's rows, groups its
 * removal lines by centre, appellation family, grape, vineyard, origin and claim, and creates the
 * summed rows in bulk. UpdateCommitment applies a single removal line to its matching total,
 * adding it for inputs and subtracting it for outputs, and inserts the total if none exists yet.
 * Both methods fill the same buckets: 02 takes every line, 03 takes lines with a removal date, and
 * 04 and 05 take lines linked to a movement, split by the removed flag.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Clause;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using BriroDor.Base;
using Id.Security.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Planning
{
    public class CommitmentHandler
    {
        /// <summary>
        /// Every manager call in both methods is passed this DAL.
        /// </summary>
        private ILanteNiaDal dal;

        public CommitmentHandler(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Worked example: two lines share a key, 100 kg/1.5 and 200 kg/2.0, and only the second
        /// has a removal date and a movement flagged removed. That gives NKILOS_02=300,
        /// VOLUME_02=3.5, NKILOS_03=200 and NKILOS_05=200, while bucket 04 stays untouched.
        /// </summary>
        public async Task ComputeTotal(string annee, string centre)
        {
            var commitmentManager = ManagerFactory.GetManager<ITotalCommitmentManager>();

            var options = new FindOptions();
            // One options object drives both the delete and the read, so both are limited to rows
            // whose CODTIE_TI equals centre.
            options.AddCriterion(Criteria.Equals(EngtotFields.CODTIE_TI, centre));

            // delete all entries on centre.
            await commitmentManager.DeleteAllAsync(dal, options);
            // get all removal request entries for centre.
            var details = await ManagerFactory.GetManager<IRemovalRequestManager>().GetAllAsync(dal, options);

            // The appellation family (FAMAPP_AP) is part of the grouping key, and it is read from
            // the appellation rather than from the removal line. So each line's appellation is
            // looked up through this data cache.
            var appCach = ManagerFactory.CreateDataCache<appell, IAppellationManager>(dal);

            IList<engtot> engtots = new List<engtot>();
            foreach (var det in details)
            {
                var app = await appCach.Get(new AppellationPk() { Code = det.CODAPP_AP });
                // This is a linear search over the totals built so far; a new total is created
                // only when no existing one matches all six key fields.
                var engtot = engtots.FirstOrDefault(x => x.CODTIE_TI.Equals(det.CODTIE_TI)
                                                      && x.FAMAPP_AP.Equals(app.FAMAPP_AP)
                                                      && x.CODCEP_CE.Equals(det.CODCEP_CE)
                                                      && x.CODCRU_CR.Equals(det.CODCRU_CR)
                                                      && x.CODORI_OG.Equals(det.CODORI_OG)
                                                      && x.CODREV_RV.Equals(det.CODREV_RV));
                if (engtot == null)
                {
                    engtot = new engtot()
                    {
                        CODTIE_TI = det.CODTIE_TI,
                        FAMAPP_AP = (await appCach.Get(new AppellationPk() { Code = det.CODAPP_AP })).FAMAPP_AP,
                        CODCEP_CE = det.CODCEP_CE,
                        CODCRU_CR = det.CODCRU_CR,
                        CODORI_OG = det.CODORI_OG,
                        CODREV_RV = det.CODREV_RV
                    };
                    engtots.Add(engtot);
                }

                engtot.NKILOS_02 += det.NKILOS_PV;
                engtot.VOLUME_02 += det.VOLUME_PV;
                if (!string.IsNullOrEmpty(det.DATENL_PL))
                {
                    engtot.NKILOS_03 += det.NKILOS_PV;
                    engtot.VOLUME_03 += det.VOLUME_PV;
                }
                // A line without a movement number counts only toward 02 and 03. A line with one
                // goes to 04 if not removed and to 05 if removed.
                if (!string.IsNullOrEmpty(det.NUMMVT_MV))
                {
                    if (!MappingTools.StringToBool(det.ENLEVE_PV))
                    {
                        engtot.NKILOS_04 += det.NKILOS_PV;
                        engtot.VOLUME_04 += det.VOLUME_PV;
                    }
                    else
                    {
                        engtot.NKILOS_05 += det.NKILOS_PV;
                        engtot.VOLUME_05 += det.VOLUME_PV;
                    }
                }
            }

            // The delete has already run, so if no lines were found the centre is left with no
            // totals at all.
            if (engtots.Count > 0)
            {
                await commitmentManager.CreateAllAsync(dal, engtots);
            }
        }

        /// <summary>
        /// Incremental counterpart of ComputeTotal for a single line. The row is read by the same
        /// six-field key, changed, and then written back.
        /// </summary>
        public async Task UpdateCommitment(plande detail, InputOutputKind ioType)
        {
            var ranking = await ManagerFactory.GetManager<IAppellationManager>().GetByCode(dal, new AppellationPk() { Code = detail.CODAPP_AP }).GetObjectAsync();

            var commitmentManager = ManagerFactory.GetManager<ITotalCommitmentManager>();
            var engtot = await commitmentManager.GetByCode(dal, new TotalCommitmentPk()
            {
                Third = detail.CODTIE_TI,
                Origin = detail.CODORI_OG,
                RankingFamily = ranking.FAMAPP_AP,
                Vineyard = detail.CODCRU_CR,
                Grape = detail.CODCEP_CE,
                Claim = detail.CODREV_RV
            }).GetObjectAsync();

            // Output subtracts the line from the totals; every other kind adds it.
            double koef = 1;
            switch (ioType)
            {
                case InputOutputKind.Output:
                    koef = -1;
                    break;
                default:
                    break;
            }

            bool bInsert = false;

            if (engtot == null)
            {
                bInsert = true;
                engtot = new engtot()
                {
                    CODTIE_TI = detail.CODTIE_TI,
                    FAMAPP_AP = ranking.FAMAPP_AP,
                    CODCEP_CE = detail.CODCEP_CE,
                    CODCRU_CR = detail.CODCRU_CR,
                    CODORI_OG = detail.CODORI_OG,
                    CODREV_RV = detail.CODREV_RV
                };
            }

            // Kilos are multiplied by koef and cut to int. Volumes are rounded to two decimals
            // after each change: for example, 10.50 + 0.333 gives 10.83, and an Output of 1.25
            // taken from 10.83 gives 9.58.
            engtot.NKILOS_02 += (int)(detail.NKILOS_PV * koef);
            engtot.VOLUME_02 = Math.Round(engtot.VOLUME_02 + detail.VOLUME_PV * koef, 2);
            if (!string.IsNullOrEmpty(detail.DATENL_PL))
            {
                engtot.NKILOS_03 += (int)(detail.NKILOS_PV * koef);
                engtot.VOLUME_03 = Math.Round(engtot.VOLUME_03 + detail.VOLUME_PV * koef, 2);
            }
            if (!string.IsNullOrEmpty(detail.NUMMVT_MV))
            {
                if (!MappingTools.StringToBool(detail.ENLEVE_PV))
                {
                    engtot.NKILOS_04 += (int)(detail.NKILOS_PV * koef);
                    engtot.VOLUME_04 = Math.Round(engtot.VOLUME_04 + detail.VOLUME_PV * koef, 2);
                }
                else
                {
                    engtot.NKILOS_05 += (int)(detail.NKILOS_PV * koef);
                    engtot.VOLUME_05 = Math.Round(engtot.VOLUME_05 + detail.VOLUME_PV * koef, 2);
                }
            }

            // An insert happens only when the key lookup found no row; otherwise the existing row
            // is updated.
            if (bInsert)
            {
                await commitmentManager.CreateAsync(dal, engtot);
            }
            else
            {
                await commitmentManager.UpdateAsync(dal, engtot);
            }
        }
    }
}
