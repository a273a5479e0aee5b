using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.User
{
    /// <summary>
    /// Manager contract for the "utilis" rows.
    /// </summary>
    public interface IUserManager : IManager<utilis, uint>
    {
    }
}
