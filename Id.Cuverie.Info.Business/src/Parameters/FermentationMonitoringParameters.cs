/*
 * Loads five string settings used for fermentation monitoring from the parameter table. Each
 * setting is stored under the caller's prefix followed by a fixed suffix.
 */
using Id.Cuverie.Data.Entities;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Parameters
{
    public class FermentationMonitoringParameters
    {
        public string SampleGroup { get; set; }

        public string DensityAnalysis { get; set; }

        public string TemperatureAnalysis { get; set; }

        public string StartStage { get; set; }

        public string EndStage { get; set; }

        /// <summary>
        /// Each read asks ParametersHelper for the row prefix + suffix. The "01" argument is the
        /// index, not a fallback value, so a missing row yields the helper's default empty string.
        /// Reads run one after another on the same dal.
        /// </summary>
        public async Task LoadParameters(IDalCuverie dal, string prefix)
        {
            var helper = new ParametersHelper(dal.Dal);
            SampleGroup = await helper.GetStringParameter(prefix + "_CODANG", "01");
            DensityAnalysis = await helper.GetStringParameter(prefix + "_DENSIT", "01");
            TemperatureAnalysis = await helper.GetStringParameter(prefix + "_TEMPER", "01");
            StartStage = await helper.GetStringParameter(prefix + "_STADEB", "01");
            EndStage = await helper.GetStringParameter(prefix + "_STAFIN", "01");
        }
    }
}
