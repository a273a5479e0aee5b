/*
 * Tells whether a surface already appears in weighing data by looking for weighing palette or
 * weighing ventilation rows that share its year, harvester and identifier and hold zero in the
 * TRCNSU_BP column. The helper keeps only the data access object it was built with and uses it for
 * both queries.
 */
using System;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.Surfaces;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Service.Base;

namespace CalreRex.Info.Business.Surfaces
{
    public class SurfaceHelper
    {
        private IDalApports dal;

        public SurfaceHelper(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Palette rows are queried first, and ventilation rows only when no palette row matched,
        /// so a palette hit skips the second query; the result is false only when neither table has
        /// a match.
        /// </summary>
        public bool IsInWeighing(SurfaceInfo obj)
        {

            var weighingPaletteManager =
                ManagerFactory.GetManager<IWeighingPaletteManager>();
            var weighingPaletteFindOptions = new FindOptions();
            weighingPaletteFindOptions.AddCriterion(Criteria.Equals(PbprappFields.ANNEEV_XX, obj.Year));
            weighingPaletteFindOptions.AddCriterion(Criteria.Equals(PbprappFields.SRFCTI_BP, obj.Harvester));
            weighingPaletteFindOptions.AddCriterion(Criteria.Equals(PbprappFields.SRFCID_BP, obj.Identifier));
            weighingPaletteFindOptions.AddCriterion(Criteria.Equals(PbprappFields.TRCNSU_BP, 0));
            if (weighingPaletteManager.CheckIfExists(this.dal.Dal, weighingPaletteFindOptions))
                return true;

            var weighingVentilationManager =
                ManagerFactory.GetManager<IWeighingVentilationManager>();
            var weighingVentilationFindOptions = new FindOptions();
            // The ventilation table names its harvester and identifier columns differently, so
            // there the same three values are matched against CODTIE_TI and IDENTP_SU.
            weighingVentilationFindOptions.AddCriterion(Criteria.Equals(PbpventFields.ANNEEV_XX, obj.Year));
            weighingVentilationFindOptions.AddCriterion(Criteria.Equals(PbpventFields.CODTIE_TI, obj.Harvester));
            weighingVentilationFindOptions.AddCriterion(Criteria.Equals(PbpventFields.IDENTP_SU, obj.Identifier));
            weighingVentilationFindOptions.AddCriterion(Criteria.Equals(PbpventFields.TRCNSU_BP, 0));
            if (weighingVentilationManager.CheckIfExists(this.dal.Dal, weighingVentilationFindOptions))
                return true;
            return false;
        }
    }
}
