/*
 * Declares sample operations: updating one or several samples, updating YDEGRES, reading samples
 * by tanks, last samples per tank filter, listing all or filtered, bulk create-or-update, lookup
 * by code, analysis import and search of analysis codes.
 */
using Id.Cuverie.Model.Sample;
using Id.Service.Base;

namespace Id.Cuverie.Services.Sample
{
    public interface ISampleServices : IService
    {
        Task UpdateSample(SampleUpdateModel sampleUpdateModel);
        Task UpdateSamples(SampleUpdateMultipleModel sampleUpdateMultipleModel);
        Task UpdateYDEGRES(SampleUpdateYdegresModel sampleUpdateYdegresModel);
        /// <summary>
        /// Samples by tanks come back in one SampleResultsContainer, not as a plain list.
        /// </summary>
        Task<SampleResultsContainer> GetSamples(SampleGetByTanksModel sampleGetByTanksModel);
        Task<IList<TankSampleInfo>> GetLastSamples(TankSampleFilterModel filter);
        Task<IList<SampleInfo>> GetAllSamples();
        Task<IList<SampleInfo>> GetAllSamplesWithFilter(SampleFilterModel filter);
        Task CreateUpdateSamples(SamplePostModel samplePostModel);
        /// <summary>
        /// Lookup by code returns a list, so one sample number can yield several AdvancedSampleInfo
        /// entries; numeroOperation is optional.
        /// </summary>
        Task<IList<AdvancedSampleInfo>> GetSampleByCode(string numeroEchantillon, string numeroOperation = null);
        /// <summary>
        /// impactBelon defaults to false, so a caller must ask explicitly for the import to affect
        /// belons.
        /// </summary>
        Task ImportAnalysis(SampleImportAnalysisModel sampleImportAnalysisModel, bool impactBelon = false);
        Task<IList<string>> FindSampleAnalysisCodes(SampleAnalysisFilterModel filters);
    }
}
