/*
 * Asynchronous contract that checks a user name and password and yields a user description.
 */
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;

namespace Id.Cuverie.Services.Auth
{
    public interface IMembershipManager
    {
        Task<UserDescription> ValidateUser(IDalCuverie dal, string user, string pass);
    }
}
