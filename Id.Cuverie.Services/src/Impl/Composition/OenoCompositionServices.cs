/*
 * Serves a read-only search over oeno composition records through a generic ReadingServiceHelper
 * that maps compoe rows to OenoCompositionInfo. FindOenoComposition turns the posted filter into
 * FindOptions with CreateFindOptions and queries with them. When no filter model is posted, it
 * lists every record instead.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Services.Composition;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Composition;
using Id.Cuverie.Info.Business.Common;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Id.Common.Query;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Composition
{
    [ApiController]
    [Route("OenoCompositionServices")]
    [ApiExplorerSettings(GroupName = "Composition")]
    public class OenoCompositionServices : ControllerBase, IOenoCompositionServices
    {
        #region Private members
        /// <summary>
        /// Reads compoe rows keyed by uint and returns them as OenoCompositionInfo; it is created
        /// once per controller instance in the constructor.
        /// </summary>
        private readonly ReadingServiceHelper<OenoCompositionInfo, compoe, uint> serviceHelper;
        
        private IDalCuverie dal;
        #endregion Private members

        #region Builders
        public OenoCompositionServices(IDalCuverie dal)
        {
            this.dal = dal;
            this.serviceHelper = new ReadingServiceHelper<OenoCompositionInfo, compoe, uint>();
        }
        #endregion Builders

        #region IOenoCompositionServices Members
        [HttpPost]
        [Route("find/")]
        public async Task<IList<OenoCompositionInfo>> FindOenoComposition(OenoCompositionFilterModel filter)
        {
            if (filter != null)
            {
                // A model whose inner filter is null still goes this way: CreateFindOptions then
                // returns options with no criteria, so every record is returned.
                FindOptions options = CreateFindOptions(filter.filter);

                return await serviceHelper.GetAllWithOptions(dal.Dal,
                                                             options);
            }

            return await serviceHelper.GetAll(dal.Dal);
        }
        #endregion IOenoCompositionServices Members

        #region Private Members
        private FindOptions CreateFindOptions(OenoCompositionFilter criteria)
        {
            FindOptions options = new FindOptions();

            if (criteria != null)
            {
                // Whenever a filter is given, results are restricted to rows whose REFTMP_CN is
                // "T", even if no other field of the filter is set.
                options.AddCriterion(Criteria.Equals("REFTMP_CN", "T"));
                if (!string.IsNullOrEmpty(criteria.Product))
                {
                    options.AddCriterion(Criteria.Equals("CODPRO_PR", criteria.Product));
                }
                if (!string.IsNullOrEmpty(criteria.OenoProduct))
                {
                    options.AddCriterion(Criteria.Equals("CODPRO_CN", criteria.OenoProduct));
                }

                // Add tanks filter
                List<string> tanks = new List<string>();
                // The single Tank and the Tanks list are merged into one IN criterion on
                // CODCUV_CU; for example, Tank "C1" with Tanks ["C2", "C3"] gives IN ("C1", "C2",
                // "C3"), and duplicates are kept as they are.
                if (!string.IsNullOrEmpty(criteria.Tank))
                {
                    tanks.Add(criteria.Tank);
                }
                if (criteria.Tanks != null && criteria.Tanks.Count > 0)
                {
                    tanks.AddRange(criteria.Tanks);
                }

                // No tank criterion is added when both sources are empty, so tanks are then not
                // filtered at all.
                if (tanks.Count > 0)
                {
                    options.AddCriterion(Criteria.In("CODCUV_CU", tanks));
                }
            }
            
            return options;
        }
        #endregion Private Members
    }
}
