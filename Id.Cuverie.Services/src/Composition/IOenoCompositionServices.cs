using System.Threading.Tasks;
using Id.Cuverie.Model.Composition;
using Id.Service.Base;

namespace Id.Cuverie.Services.Composition
{
    public interface IOenoCompositionServices : IService
    {
        /// <summary>
        /// The only operation here is a filtered read of oeno compositions.
        /// </summary>
        Task<IList<OenoCompositionInfo>> FindOenoComposition(OenoCompositionFilterModel filter);
    }
}
