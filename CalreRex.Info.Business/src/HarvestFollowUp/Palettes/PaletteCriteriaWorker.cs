/*
 * Keeps the quality criteria of a palette as versioned sets. Each save writes a new pmcuecq header
 * with its own identifier, user and timestamp, plus one pmcucrq row per criterion that has a
 * value. CreateCriteria and ValidateCriteria share DoCreateCriteria: it merges the currently
 * active criteria into the incoming list and validates the result, then marks the old header
 * inactive and writes the new one. ValidateCriteria stops after validation. AddCriteriaInHistory
 * writes an inactive set stamped with a given time, and PopulateWithCriteria reads active sets
 * back onto FullPaletteInfo objects in batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    public class PaletteCriteriaWorker
    {
        private readonly IDalApports dal;

        public PaletteCriteriaWorker(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task CreateCriteria(
            string year,
            string idt,
            IList<PaletteCriterionInfo>? criteria)
        {
            await this.DoCreateCriteria(year, idt, criteria, false);
        }

        /// <summary>
        /// When validationOnly is true, the method returns after validation, before any header or
        /// criterion row is written.
        /// </summary>
        private async Task DoCreateCriteria(
            string year,
            string idt,
            IList<PaletteCriterionInfo>? criteria,
            bool validationOnly = false)
        {
            if (criteria != null)
            {
                // Remove returns true while a null entry remains, so the empty loop strips every
                // null, for example [A, null, B, null] becomes [A, B]; the caller's list is
                // changed in place.
                while (criteria.Remove(null))
                {
                }
            }

            var paletteManager = ManagerFactory.GetManager<IPaletteManager>();
            var pal = await paletteManager
                .GetByCode(this.dal.Dal, new PalettePk { Identifier = idt })
                .Lock()
                .GetObjectAsync();
            // A palette found under the identifier but belonging to another year is rejected the
            // same way as a missing one.
            if (pal == null || !pal.ANNEEV_XX.Equals(year))
            {
                throw new DataValidationException("La palette n'existe pas");
            }

            // A palette whose ETACRT_MP is SUP cannot receive criteria.
            if (pal.ETACRT_MP.Equals("SUP"))
            {
                throw new DataValidationException("La palette est supprimée");
            }

            var headerManager = ManagerFactory.GetManager<IPaletteCriteriaHeaderManager>();
            var current = await headerManager.GetActiveCriteria(this.dal.Dal, year, idt);

            // For all past criteria, re-add them to the criteria list if
            // they have not been filled in transmission
            IList<PaletteCriterionInfo>? previousCriteria = null;
            // Criteria absent from the request are carried over from the active set, so a partial
            // update keeps the old values; for example, active {A=1, B=2} with request {A=3} gives
            // {A=3, B=2}. A request entry always wins over an old entry with the same criterion
            // code.
            if (current != null)
            {
                // A null request becomes an empty list here so the carried-over entries have
                // somewhere to go; with no active set, criteria can still be null when it reaches
                // validation.
                criteria ??= new List<PaletteCriterionInfo>();
                previousCriteria = current.Criteria.MapList<pmcucrq, PaletteCriterionInfo>();
                foreach (var cq in previousCriteria)
                {
                    if (criteria?.FirstOrDefault(x => x.Criterion.Equals(cq.Criterion)) == null)
                    {
                        criteria.Add(cq);
                    }
                }
            }

            // Validation sees the merged list, carried-over entries included, together with the
            // previous set, which is null when no set is active.
            await new ValidationHelper(this.dal).ValidateCriteria(criteria, previousCriteria);
            if (validationOnly)
            {
                return;
            }

            // The new header is active and stamped with the current user and the local time.
            var header = new pmcuecq
            {
                IDTMCE_ME = IdGen.GetId(),
                ANNEEV_XX = year,
                IDTPAL_MP = pal.IDTPAL_MP,
                CODUTI_UT = LoginValidation.GetCurrentUserCode(),
                DATHEU_ME = DateTime.Now,
                ACTIVE_XX = true
            };
            IList<pmcucrq> dataCrit = new List<pmcucrq>();
            var mapper = new MapperFactory().GetMapper<PaletteCriterionInfo, pmcucrq>(true);
            if (criteria != null)
            {
                foreach (var crit in criteria)
                {
                    // Entries with a null value are not stored. Because a request entry blocks the
                    // carry-over of the same code, sending a criterion with a null value drops it
                    // from the new set even if it had a value before.
                    if (crit.Value != null)
                    {
                        var prod = mapper.Transform(crit);
                        // Each row links to the new header through IDTMCE_ME and to the palette
                        // through IDTPAL_MP, and gets its own IDTMCQ_MC.
                        prod.IDTMCE_ME = header.IDTMCE_ME;
                        prod.IDTPAL_MP = pal.IDTPAL_MP;
                        prod.IDTMCQ_MC = IdGen.GetId();
                        dataCrit.Add(prod);
                    }
                }
            }

            // The old header is deactivated before the new one is created; its criterion rows are
            // not deleted, so earlier sets remain stored under their inactive headers.
            if (current != null)
            {
                current.Header.ACTIVE_XX = false;
                await headerManager.UpdateAsync(this.dal.Dal, current.Header);
            }

            await headerManager.CreateAsync(this.dal.Dal, header);
            var critManager = ManagerFactory.GetManager<IPaletteCriterionManager>();
            await critManager.CreateAllAsync(this.dal.Dal, dataCrit);
        }

        /// <summary>
        /// Unlike DoCreateCriteria, this method merges nothing and passes no previous set to
        /// validation. It writes the header as inactive with the caller's timestamp, so the active
        /// set is left unchanged.
        /// </summary>
        public async Task AddCriteriaInHistory(
            string year,
            string idt,
            IList<PaletteCriterionInfo> criteria,
            DateTime timestamp)
        {
            var palManager = ManagerFactory.GetManager<IPaletteManager>();
            var pal = await palManager
                .GetByCode(this.dal.Dal, new PalettePk { Identifier = idt })
                .Lock()
                .GetObjectAsync();
            if (pal == null || !pal.ANNEEV_XX.Equals(year))
            {
                throw new DataValidationException("La palette n'existe pas");
            }

            if (pal.ETACRT_MP.Equals("SUP"))
            {
                throw new DataValidationException("La palette est supprimée");
            }

            await palManager.UpdateAsync(this.dal.Dal, pal);
            await new ValidationHelper(this.dal).ValidateCriteria(criteria, null);

            var header = new pmcuecq()
            {
                IDTMCE_ME = IdGen.GetId(),
                ANNEEV_XX = year,
                IDTPAL_MP = pal.IDTPAL_MP,
                CODUTI_UT = LoginValidation.GetCurrentUserCode(),
                DATHEU_ME = timestamp,
                ACTIVE_XX = false
            };
            var dataCrit = new List<pmcucrq>();
            var mapper = new MapperFactory().GetMapper<PaletteCriterionInfo, pmcucrq>(true);
            // Entries with a null value are skipped, as in DoCreateCriteria.
            foreach (var crit in criteria)
            {
                if (crit.Value != null)
                {
                    var prod = mapper.Transform(crit);
                    prod.IDTMCE_ME = header.IDTMCE_ME;
                    prod.IDTPAL_MP = pal.IDTPAL_MP;
                    prod.IDTMCQ_MC = IdGen.GetId();
                    dataCrit.Add(prod);
                }
            }

            var headerManager = ManagerFactory.GetManager<IPaletteCriteriaHeaderManager>();
            await headerManager.CreateAsync(this.dal.Dal, header);

            var critManager = ManagerFactory.GetManager<IPaletteCriterionManager>();
            await critManager.CreateAllAsync(this.dal.Dal, dataCrit);
        }

        /// <summary>
        /// Sets Criteria on each palette that has an active set for the year; palettes without an
        /// active set keep their existing Criteria value.
        /// </summary>
        public async Task PopulateWithCriteria(string year, IList<FullPaletteInfo> palettes)
        {
            var chunkSize = 100;
            var manager = ManagerFactory.GetManager<IPaletteCriteriaHeaderManager>();
            var mapper = new MapperFactory().GetMapper<pmcucrq, PaletteCriterionInfo>(true);
            // Active sets are queried 100 identifiers at a time, for example 250 palettes give
            // three queries of 100, 100 and 50.
            for (var i = 0; i < palettes.Count; i += chunkSize)
            {
                // ToDictionary throws if the same identifier appears twice within one chunk.
                var sub = palettes
                    .Skip(i)
                    .Take(chunkSize)
                    .ToDictionary(x => x.Identifier, x => x);

                var res = await manager.GetActiveCriteria(
                    this.dal.Dal,
                    year,
                    sub.Keys.ToList());

                foreach (var childKey in res)
                {
                    // The indexer throws if a returned key is not among the current chunk's
                    // identifiers.
                    var palette = sub[childKey.Key];
                    // Criteria is replaced, not appended to.
                    palette.Criteria = new List<PaletteCriterionInfo>();
                    foreach (var criterion in childKey.Value.Criteria)
                    {
                        palette.Criteria.Add(mapper.Transform(criterion));
                    }
                }
            }
        }

        public async Task ValidateCriteria(
            string year,
            string idt,
            IList<PaletteCriterionInfo>? criteria)
        {
            await this.DoCreateCriteria(year, idt, criteria, true);
        }
    }
}
