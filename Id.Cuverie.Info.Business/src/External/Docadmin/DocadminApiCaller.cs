/*
 * Builds a caller for the Docadmin API whose settings come from the tenant's Docadmin parameters.
 * Every request it creates also carries an ApiKey header.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Parameters;
using Id.Service.Caller;
using System;
using System.Net.Http;
using System.Text.Json;

namespace Id.Cuverie.Info.Business.External.Docadmin
{
    public class DocadminApiCaller : AbstractApiCaller<DocadminApiParameters>
    {
        private DocadminApiCaller() : base(null)
        {
        }

        /// <summary>
        /// Callers must use this factory because the constructor is private. The lambda given to
        /// Initialize is not run here. When it runs, it loads the Docadmin settings for dal.Tenant
        /// and keeps only their ApiParameters part.
        /// </summary>
        public static DocadminApiCaller CreateCaller(IDalCuverie dal)
        {
            var caller = new DocadminApiCaller();
            caller.Initialize(
                async () =>
                {
                    return (await ParametersHandler.GetInstance(dal.Tenant).GetDocadminParameters()).ApiParameters;
                });
            return caller;
        }

        protected override HttpRequestMessage CreateRequest(BasicRequest request, HttpMethod method)
        {
            var req = base.CreateRequest(request, method);
            // The header value is this.Parameters.ApiKey. TryAddWithoutValidation adds it without
            // checking the header's format.
            req.Headers.TryAddWithoutValidation("ApiKey", this.Parameters.ApiKey);
            return req;
        }
    }
}
