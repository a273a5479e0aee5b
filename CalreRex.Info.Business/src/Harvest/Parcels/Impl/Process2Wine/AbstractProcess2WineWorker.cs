/*
 * Builds a configured Process2Wine API caller for the current user, shared by the Process2Wine
 * workers. CreateCaller reads the user's stored parameter entity, FinalizeParameters checks its
 * credentials and resolves the developer key, and the result seeds a new Process2WineApiCaller.
 * Any missing value stops the chain with an exception before a caller exists. BuildQuery turns the
 * optional sector filter into the relative fields query.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using CalreRex.Common.Tools;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.User;
using CalreRex.Info.Business.External.Process2Wine;
using CalreRex.Info.Business.External.Process2Wine.Exceptions;
using CalreRex.Info.Business.External.Process2Wine.Model;
using CalreRex.Info.Business.Father;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Manager.Parameter.Process2Wine;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Process2Wine;

internal class AbstractProcess2WineWorker(IDalApports dal)
{
    protected readonly IDalApports dal = dal;

    /// <summary>
    /// Every call reloads the current user and the parameters; nothing is cached between calls.
    /// </summary>
    protected async Task<Process2WineApiCaller> CreateCaller()
    {
        UserUtility utilsUser = new(dal);
        User currentUser = await utilsUser.FindCurrentUser();
        IInfoFactory<Process2WineParameter, Q2winEntityParameter?, User> factory
            = Process2WineParameterFactoryProvider.Provider.CreateFactory();
        // A user without a Process2Wine parameter entity yields null, which is reported as a
        // configuration error rather than as a missing credential.
        Q2winEntityParameter? parameter = await factory.GetInfoFromUser(dal, currentUser);
        if (parameter is null)
        {
            throw new BadProcess2WineConfigurationException();
        }
        ApiProcess2WineParameter resultParameter = await FinalizeParameters(parameter);
        return new Process2WineApiCaller(resultParameter);
    }

    /// <summary>
    /// Initializes the service used to call the api process2wine. By side effect, will raise exceptions if
    /// some information are not present (like identifiers)
    /// </summary>
    /// <param name="parameter">The parameter that represents the raw data (from database for instance)</param>
    /// <returns>The finalized parameters needed to call the service api</returns>
    /// <exception cref="ApiProcess2WineClientFactoryException">If a value is not valid</exception>
    [SuppressMessage("Minor Code Smell", "S2583:Conditionally executed code should be reachable", Justification = "Linter does not understand this case")]
    private async Task<ApiProcess2WineParameter> FinalizeParameters(Q2winEntityParameter parameter)
    {
        // The three credentials are checked in this order, so only the first missing one is
        // reported.
        if (string.IsNullOrEmpty(parameter.ApiKey))
        {
            throw new ApiProcess2WineClientFactoryException("Le client token de l'api process2Wine n'a pas été renseigné");
        }
        if (string.IsNullOrEmpty(parameter.ApiSecret))
        {
            throw new ApiProcess2WineClientFactoryException("Le client secret de l'api process2Wine n'a pas été renseigné");
        }
        if (string.IsNullOrEmpty(parameter.AccessToken))
        {
            throw new ApiProcess2WineClientFactoryException("Le token de l'utilisateur de l'api process2Wine n'a pas été renseigné");
        }

        // A developer key stored on the parameter entity wins. Only when it is null or empty is
        // the current user's building consulted, and each missing link (user, building,
        // DeveloperId) throws its own message.
        string? devKey = parameter.DevKey;
        if (string.IsNullOrEmpty(parameter.DevKey))
        {
            User? currentUser = await dal.Users.GetCurrentUser();
            if (currentUser is null)
            {
                throw new ApiProcess2WineClientFactoryException("Impossible d'identifier l'utilisateur courant");
            }
            Building? building = currentUser.Building;
            if (building is null)
            {
                throw new ApiProcess2WineClientFactoryException("Impossible d'identifier le bâtiment auquel est rattaché l'utilisateur courant");
            }
            devKey = building.DeveloperId;
            if (string.IsNullOrEmpty(devKey))
            {
                throw new ApiProcess2WineClientFactoryException($"Pas d'identifant développeur renseigné pour le bâtiment '{building.Name}'");
            }
        }

        // Labels and the sector filter are copied as they are, possibly null. The picking type and
        // packaging fall back to the codes R and STANDARD when their reference is not set.
        return new ApiProcess2WineParameter()
        {
            ApiKey = parameter.ApiKey,
            ApiSecret = parameter.ApiSecret,
            AccessToken = parameter.AccessToken,
            DeveloperKey = devKey,
            SectorFilter = parameter.SectorFilter,
            EntityLabel = parameter.EntityLabel,
            HarvesterLabel = parameter.HarvesterLabel,
            SectorLabel = parameter.SectorLabel,
            PickingTypeCode = parameter.PickingType?.Code ?? "R",
            PackagingCode = parameter.Packaging?.Code ?? "STANDARD"
        };
    }

    /// <summary>
    /// Returns a base query uri taking into account a possible sector filter as parameter
    /// </summary>
    /// <param name="parameter">The parameter</param>
    /// <returns>The query uri</returns>
    protected string BuildQuery(ApiProcess2WineParameter parameter)
    {
        StringBuilder result = new();
        result.Append("fields");
        // A null or empty filter gives plain "fields". A filter such as North A gives
        // "fields?fieldSection=North%20A", escaped so that spaces or ampersands cannot break the
        // query string.
        if (!string.IsNullOrEmpty(parameter.SectorFilter))
        {
            result.Append("?fieldSection=");
            result.Append(Uri.EscapeDataString(parameter.SectorFilter));
        }
        return result.ToString();
    }
}
