/*
 * Fills the inherited base URL and API key for the Docadmin connection from two parameters read
 * through ParametersHelper.
 */
using ZiggyCreatures.Caching.Fusion;
using Id.Cuverie.Data.Entities;
using Id.Service.Caller;

namespace Id.Cuverie.Info.Business.Parameters;

public class DocadminApiParameters : BasicApiParameters
{
    public async Task LoadParameters(IDalCuverie dal)
    {
        var helper = new ParametersHelper(dal.Dal);
        BaseUrl = await helper.GetStringParameter("DAC_BASURL");
        ApiKey = await helper.GetStringParameter("DAC_CLEAPI");
    }
}
