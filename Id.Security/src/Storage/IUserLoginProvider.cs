/*
 * Contract for token-keyed login storage, implemented in memory, in a database and in Redis;
 * LoginValidation resolves the instance through Autofac.
 */
using Id.Security.Base;
using System.Threading.Tasks;

namespace Id.Security.Storage
{
    public interface IUserLoginProvider
    {
        UserLogin Get(string tokenId);

        Task<UserLogin> GetAsync(string tokenId);

        void Create(UserLogin login);

        Task CreateAsync(UserLogin login);

        void Delete(UserLogin login);

        Task DeleteAsync(UserLogin login);

        void Purge();

        void Persist(string filename);
        void Restore(string filename);
    }
}
