/*
 * Declares read-only access to sample groups, as a list or by id; details comes from the query
 * string and defaults to false.
 */
using Id.Cuverie.Model.Sample;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Sample
{
    public interface ISampleGroupServices : IService
    {
        Task<IList<SampleGroupInfo>> GetAll([FromQuery] bool details = false);
        Task<SampleGroupInfo> Get(string id, [FromQuery] bool details = false);
    }
}
