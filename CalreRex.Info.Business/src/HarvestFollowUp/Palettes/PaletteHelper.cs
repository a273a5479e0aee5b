/*
 * Answers two palette questions through managers from ManagerFactory on the stored data-access
 * object. One is which workflow step a palette is at, judged by its departure center. The other is
 * which palette is active for a given year and external code.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Base.Info.Model;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    public class PaletteHelper
    {
        private ILanteNiaDal dal;

        public PaletteHelper(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Returns None when no departure center is set, Depot when that center's CENDEP_CN is
        /// true, and Vignes otherwise. A code that matches no center throws InvalidDataException
        /// naming the code.
        /// </summary>
        public async Task<WorkflowStep> GetCurrentStep(PaletteInfo obj)
        {
            if (string.IsNullOrEmpty(obj.DepartureCenter))
            {
                return WorkflowStep.None;
            }
            pcentre? lCenter = await ManagerFactory.GetManager<ICenterManager>().
                GetByCode(dal, new CenterPk() { Code = obj.DepartureCenter })
                .GetObjectAsync();
            if (lCenter == null)
            {
                throw new BriroDor.Base.InvalidDataException("Le centre '" + obj.DepartureCenter + "' est inconnu");
            }
            if (lCenter.CENDEP_CN == true)
            {
                return WorkflowStep.Depot;
            }
            else
            {
                return WorkflowStep.Vignes;
            }
        }

        /// <summary>
        /// Recherche la palette active (pas PES, pas FIN) de la surface identifiée par le code externe
        /// </summary>
        public async Task<PaletteInfo?> GetActivePaletteByExtern(string annee, string codeExterne)
        {
            var lManager = ManagerFactory.GetManager<IPaletteManager>();
            FindOptions lOptions = new FindOptions();
            lOptions.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
            lOptions.AddCriterion(Criteria.Equals("CODEXT_MP", codeExterne));
            // Besides "PES" and "FIN", the statuses "PRD" and "SUP" are excluded as well.
            lOptions.AddCriterion(Criteria.Not(Criteria.In("ETACRT_MP", ["PES", "FIN", "PRD", "SUP"])));
            // The external code is checked again in memory. When several palettes match, the first
            // one returned is taken, since no sort is added here.
            var lPalette = (await lManager.GetAllAsync(dal, lOptions)).Where(pal => pal.CODEXT_MP.Equals(codeExterne)).ToList().FirstOrDefault();

            return MapperFacade.Map<pmcupal, PaletteInfo>(lPalette);
        }
    }
}
