/*
 * Declares read-only access to sample types, one by id or all.
 */
using Id.Cuverie.Model.Sample;
using Id.Service.Base;

namespace Id.Cuverie.Services.Sample
{
    public interface ISampleTypeServices : IService
    {
        Task<SampleTypeInfo> Get(string id);
        Task<IList<SampleTypeInfo>> GetAll();
    }
}
