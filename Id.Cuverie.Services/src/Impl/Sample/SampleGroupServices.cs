/*
 * Serves read-only HTTP GET endpoints over sample groups, listed under the Samples group in the
 * API explorer. Each request builds its own SampleGroupHandler over the injected dal and sets the
 * handler's Details flag from the query string before calling it. The handler's result is returned
 * unchanged, and nothing but the injected dal is kept between requests.
 */
using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Services.Sample;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Id.Cuverie.Services.Impl.Sample
{
    [ApiController]
    [Route("SampleGroupServices")]
    [ApiExplorerSettings(GroupName = "Samples")]
    public class SampleGroupServices : ControllerBase, ISampleGroupServices
    {
        private IDalCuverie dal;

        public SampleGroupServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("samplegroup/")]
        public async Task<IList<SampleGroupInfo>> GetAll([FromQuery] bool details = false)
        {
            SampleGroupHandler handler = new SampleGroupHandler(dal);
            handler.Details = details;
            return await handler.GetAll();
        }

        [HttpGet]
        [Route("samplegroup/{id}/")]
        public async Task<SampleGroupInfo> Get(string id, [FromQuery] bool details = false)
        {
            SampleGroupHandler handler = new SampleGroupHandler(dal);
            handler.Details = details;
            // The route id goes into the key's Code, so GET
            // SampleGroupServices/samplegroup/A1/?details=true looks up code A1 with Details set
            // to true.
            SampleTypeGroupKey key = new SampleTypeGroupKey();
            key.Code = id;
            return await handler.GetByCode(key);
        }
    }
}
