/*
 * Serves sample types through two HTTP GET endpoints that delegate to a generic
 * ReadingServiceHelper typed on SampleTypeInfo, the anatyp entity and uint. Each call creates its
 * own helper and hands it the injected dal's Dal connection. The single-item lookup turns a
 * missing record into DataNotFoundException, while the list endpoint returns whatever the helper
 * reads.
 */
using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Services.Sample;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Id.Cuverie.Services.Impl.Sample
{
    [ApiController]
    [Route("SampleTypeServices")]
    [ApiExplorerSettings(GroupName = "Samples")]
    public class SampleTypeServices : ControllerBase, ISampleTypeServices
    {
        private IDalCuverie dal;

        public SampleTypeServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("sampletype/{id}/")]
        public async Task<SampleTypeInfo> Get(string id)
        {
            ReadingServiceHelper<SampleTypeInfo, anatyp, uint> readingServiceHelper = new ReadingServiceHelper<SampleTypeInfo, anatyp, uint>();

            SampleTypeKey key = new SampleTypeKey();
            // The route id is passed unchanged as the key's Code string, so GET
            // SampleGroupServices-style paths such as SampleTypeServices/sampletype/X/ look up
            // code X.
            key.Code = id;

            SampleTypeInfo sampleTypeInfo = await readingServiceHelper.GetByCode(dal.Dal, key);

            if (sampleTypeInfo == null)
            {
                throw new DataNotFoundException();
            }

            return sampleTypeInfo;
        }

        [HttpGet]
        [Route("sampletype/")]
        public async Task<IList<SampleTypeInfo>> GetAll()
        {
            ReadingServiceHelper<SampleTypeInfo, anatyp, uint> readingServiceHelper = new ReadingServiceHelper<SampleTypeInfo, anatyp, uint>();
            return await readingServiceHelper.GetAll(dal.Dal);
        }
    }
}
