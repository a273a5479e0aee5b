using Id.Service.Base;
using Id.Cuverie.Model.Composition;
using System.Collections.Generic;

namespace Id.Cuverie.Services.Composition
{
    public interface IClassicCompositionServices : IService
    {
        /// <summary>
        /// Find reads by filter, while Aggregate takes a composition model instead of a filter.
        /// </summary>
        Task<IList<ClassicCompositionInfo>> Find(ClassicCompositionFilter filter);
        Task<IList<ClassicCompositionInfo>> Aggregate(ClassicCompositionModel classicCompositionModel);
    }
}
