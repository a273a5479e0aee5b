/*
 * Contract extending IManager over situti records keyed by uint, adding an asynchronous yes/no
 * check for a user and tank code.
 */
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Site;

public interface ISiteUserManager : IManager<situti, uint>
{
    Task<bool> TankAuthorized(ILanteNiaDal dal, string user, string codeCuve);
}
