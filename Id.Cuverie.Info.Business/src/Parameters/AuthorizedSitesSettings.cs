using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Security;


namespace Id.Cuverie.Info.Business.Parameters;

/// <summary>
/// Class used to store the site authorization parameters
///     define if restriction is applicable
///     if with restriction, provide the site list authorized
///
/// </summary>
public class AuthorizedSitesSettings
{
    /// <summary>
    /// Must be set at creation; when false, AuthorizedSites is not consulted.
    /// </summary>
    public required bool WithRestriction { get; init; }
    public IList<string> AuthorizedSites { get; set; }

    /// <summary>
    /// Shared instance; AuthorizedSites stays settable, so it must not be modified through this
    /// instance.
    /// </summary>
    public static readonly AuthorizedSitesSettings NoRestriction = new AuthorizedSitesSettings
        {WithRestriction = false};
}
