/*
 * Exposes two POST endpoints over classic compositions. Each creates a fresh CompositionHandler on
 * the injected data layer and returns its result unchanged. find/ lists the compositions that
 * match a filter, and aggregate/ aggregates them using the filter and criteria carried in one
 * model.
 */
using System.Threading.Tasks;
using Id.Cuverie.Services.Composition;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.Composition;
using Id.Cuverie.Info.Business.Composition;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Composition
{
    [ApiController]
    [Route("ClassicCompositionServices")]
    [ApiExplorerSettings(GroupName = "Composition")]
    public class ClassicCompositionServices : ControllerBase, IClassicCompositionServices
    {
        #region Private members
        private IDalCuverie dal;
        #endregion Private members

        #region Builders
        public ClassicCompositionServices(IDalCuverie dal)
        {
            this.dal = dal;
        }
        #endregion Builders

        #region Implements IClassicCompositionServices
        [HttpPost]
        [Route("find/")]
        public async Task<IList<ClassicCompositionInfo>> Find(ClassicCompositionFilter filter)
        {
            return await new CompositionHandler(dal.Dal).GetAllClassicComposition(filter);
        }

        [HttpPost]
        [Route("aggregate/")]
        public async Task<IList<ClassicCompositionInfo>> Aggregate(ClassicCompositionModel classicCompositionModel)
        {
            // The model must not be null, since its Filter and Criteria are read before the
            // handler is called; both are passed through as given.
            return await new CompositionHandler(dal.Dal).AggregateClassicComposition(classicCompositionModel.Filter,
                                                                                     classicCompositionModel.Criteria);
        }
        #endregion Implements IClassicCompositionServices
    }
}
