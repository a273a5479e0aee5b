/*
 * Resolves the analysis group used for fermentation monitoring. It reads the tenant's monitoring
 * parameters for the given fermentation type and loads that group through SampleGroupHandler with
 * details enabled. It fails with InvalidDataException when no group code is configured, or when
 * the loaded group lists no analysis types. Callers can therefore rely on a group that has a code
 * and at least one analysis type.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Laboratory.Fermentation;
using Id.Cuverie.Model.Sample;
using Id.Common.Exceptions;
using Id.Common.Exceptions.Data;

namespace Id.Cuverie.Info.Business.Laboratory.Fermentation
{
    public class FermentationParametersHelper
    {
        private readonly IDalCuverie dal;

        public FermentationParametersHelper(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task<SampleGroupInfo> GetSampleGroup(FermentationMonitoringType fermentationType)
        {
            FermentationMonitoringParameters monitoringParameters = await ParametersHandler.GetInstance(dal.Tenant).GetFermentationMonitoringParameters(fermentationType);
            if (string.IsNullOrEmpty(monitoringParameters.SampleGroup))
                throw new Id.Common.Exceptions.Data.InvalidDataException("Le groupe d'analyse n'est pas paramétré pour le suivi");

            SampleGroupHandler groupHandler = new SampleGroupHandler(dal);
            // Details are requested so that AnalysisTypes and Formulas are available; the worker's
            // formula step reads Formulas.
            groupHandler.Details = true;

            SampleGroupInfo group = await groupHandler.GetByCode(new SampleTypeGroupKey { Code = monitoringParameters.SampleGroup });

            if (group.AnalysisTypes is null || group.AnalysisTypes.Count == 0)
                throw new Id.Common.Exceptions.Data.InvalidDataException($"Aucun type d'analyse dans le groupe {group.Code}");

            return group;
        }
    }
}
