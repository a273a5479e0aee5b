/*
 * Implements the provider operations over a UserLoginRepository that a subclass supplies, keyed by
 * each login's UserToken. The async methods call the synchronous ones and return tasks that have
 * already finished.
 */
using Id.Security.Base;
using System.Threading.Tasks;

namespace Id.Security.Storage
{
    public abstract class AbstractCacheLoginProvider : IUserLoginProvider
    {
        #region abstract members

        /// <summary>
        /// Called on every operation, so an implementation must return the same repository each
        /// time to keep the stored logins.
        /// </summary>
        protected abstract UserLoginRepository GetRepository();

        public abstract void Persist(string filename);

        public abstract void Restore(string filename);

        #endregion

        #region public methods

        public UserLogin Get(string tokenId)
        {
            return GetRepository().Get(tokenId);
        }

        public Task<UserLogin> GetAsync(string tokenId)
        {
            return Task.FromResult(Get(tokenId));
        }

        public void Create(UserLogin login)
        {
            // Creating a login whose token already exists replaces the stored login.
            GetRepository().Set(login.UserToken, login);
        }

        public Task CreateAsync(UserLogin login)
        {
            Create(login);
            return Task.CompletedTask;
        }

        public void Delete(UserLogin login)
        {
            GetRepository().Remove(login.UserToken);
        }

        public Task DeleteAsync(UserLogin login)
        {
            Delete(login);
            return Task.CompletedTask;
        }

        public void Purge()
        {
            // Removes every stored login, whether expired or not.
            GetRepository().Clear();
        }

        #endregion
    }
}
