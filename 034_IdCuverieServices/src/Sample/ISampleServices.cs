using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Analysis;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.Tasting;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Id.Cuverie.Services.Sample
{
    public interface ISampleServices : IService
    {
        Task UpdateSample(SampleUpdateModel sampleUpdateModel);
        Task UpdateSamples(SampleUpdateMultipleModel sampleUpdateMultipleModel);
        Task UpdateYDEGRES(SampleUpdateYdegresModel sampleUpdateYdegresModel);
        Task<SampleResultsContainer> GetSamples(SampleGetByTanksModel sampleGetByTanksModel);
        Task<IList<TankSampleInfo>> GetLastSamples(TankSampleFilterModel filter);
        Task<IList<SampleInfo>> GetAllSamples();
        Task<IList<SampleInfo>> GetAllSamplesWithFilter(SampleFilterModel filter);
        Task CreateUpdateSamples(SamplePostModel samplePostModel);
        Task<IList<AdvancedSampleInfo>> GetSampleByCode(string numeroEchantillon, string numeroOperation = null);
        Task ImportAnalysis(SampleImportAnalysisModel sampleImportAnalysisModel, bool impactBelon = false);
        Task<IList<string>> FindSampleAnalysisCodes(SampleAnalysisFilterModel filters);
    }
}
