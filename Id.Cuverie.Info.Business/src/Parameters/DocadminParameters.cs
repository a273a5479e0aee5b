/*
 * Holds the Docadmin interface settings and fills them from stored parameters in a single
 * LoadParameters call. DAC_INTERF is read first, and only when it is set are the API connection
 * and the other options loaded. For an inactive interface, ApiParameters stays null and the
 * remaining properties keep their default values.
 */
using ZiggyCreatures.Caching.Fusion;
using Id.Cuverie.Data.Entities;

namespace Id.Cuverie.Info.Business.Parameters;

public class DocadminParameters
{
    public bool IsActive { get; set; }
    public DocadminApiParameters ApiParameters { get; set; }
    public bool ControlInputVolumes { get; set; }
    public DateTime? PrefixDate { get; set; }
    public string Prefix { get; set; }
    public bool ManagePreEstablished { get; set; }
    public double TopRankingCeilingLimit { get; set; }

    public async Task LoadParameters(IDalCuverie dal)
    {
        var helper = new ParametersHelper(dal.Dal);
        IsActive = await helper.GetBoolParameter("DAC_INTERF");
        if (IsActive)
        {
            ApiParameters = new DocadminApiParameters();
            await ApiParameters.LoadParameters(dal);

            ControlInputVolumes = await helper.GetBoolParameter("DAC_CTRLRC");
            var dt = await helper.GetDateParameter("DAC_PREDAT");
            PrefixDate = dt;
            Prefix = await helper.GetStringParameter("DAC_PREFIX");
            ManagePreEstablished = await helper.GetBoolParameter("DAC_GPRETA");
            TopRankingCeilingLimit = await helper.GetNumericParameter("DAC_TOPCDD");
        }
    }
}
