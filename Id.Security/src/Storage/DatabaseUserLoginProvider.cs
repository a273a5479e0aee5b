/*
 * Stores logins in a database through the data-access layer named UserLoginDal and the
 * IUserLoginManager from ManagerFactory. Get, Create, Delete and Purge, sync or async, all follow
 * one order: get a fresh dal, open a transaction, make one manager call, commit, and dispose the
 * dal when the using block ends. Writes pass FlushMode.Flush. Persist and Restore do nothing
 * because the rows already live in the database.
 */
using System.Threading.Tasks;
using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Security.Base;
using System;

namespace Id.Security.Storage
{
    public class DatabaseUserLoginProvider : IUserLoginProvider
    {
        public DatabaseUserLoginProvider() : base()
        {
        }

        /// <summary>
        /// Gets the dal.
        /// </summary>
        /// <returns>The dal.</returns>
        private ILanteNiaDal GetDal()
        {
            // A new dal is requested on each call and disposed by the caller's using block, so
            // operations never share a connection or transaction.
            return ManagerFactory.GetDal("UserLoginDal");
        }

        #region IUserLoginProvider implementation

        public UserLogin Get(string tokenId)
        {
            using (var dal = GetDal())
            {
                dal.OpenTransaction();
                var userLogin = ManagerFactory.GetManager<IUserLoginManager>().Get(dal, tokenId);
                // If the manager call throws, the commit is skipped and the exception leaves
                // through the using block, which still disposes the dal.
                dal.CommitTransaction();
                return userLogin;
            }
        }

        public async Task<UserLogin> GetAsync(string tokenId)
        {
            using (var dal = GetDal())
            {
                // ConfigureAwait(false) lets the continuations run without the caller's
                // synchronization context.
                await dal.OpenTransactionAsync().ConfigureAwait(false);
                var userLogin = await ManagerFactory.GetManager<IUserLoginManager>().GetAsync(dal, tokenId).ConfigureAwait(false);
                await dal.CommitTransactionAsync().ConfigureAwait(false);
                return userLogin;
            }
        }

        public void Create(UserLogin login)
        {
            using (ILanteNiaDal dal = GetDal())
            {
                dal.OpenTransaction();
                ManagerFactory.GetManager<IUserLoginManager>().Create(dal, login, FlushMode.Flush);
                dal.CommitTransaction();
            }
        }

        public async Task CreateAsync(UserLogin login)
        {
            using (ILanteNiaDal dal = GetDal())
            {
                await dal.OpenTransactionAsync().ConfigureAwait(false);
                await ManagerFactory.GetManager<IUserLoginManager>().CreateAsync(dal, login, FlushMode.Flush).ConfigureAwait(false);
                await dal.CommitTransactionAsync().ConfigureAwait(false);
            }
        }

        public void Delete(UserLogin login)
        {
            using (ILanteNiaDal dal = GetDal())
            {
                dal.OpenTransaction();
                ManagerFactory.GetManager<IUserLoginManager>().Delete(dal, login, FlushMode.Flush);
                dal.CommitTransaction();
            }
        }

        public async Task DeleteAsync(UserLogin login)
        {
            using (ILanteNiaDal dal = GetDal())
            {
                await dal.OpenTransactionAsync().ConfigureAwait(false);
                await ManagerFactory.GetManager<IUserLoginManager>().DeleteAsync(dal, login, FlushMode.Flush).ConfigureAwait(false);
                await dal.CommitTransactionAsync().ConfigureAwait(false);
            }
        }

        public void Purge()
        {
            using (ILanteNiaDal dal = GetDal())
            {
                dal.OpenTransaction();
                FindOptions options = new();
                // Only rows whose ValidityDate is earlier than the current local time are removed.
                // A login whose validity ended a minute ago is deleted, while one that ends a
                // minute from now stays.
                options.AddCriterion(new Less("ValidityDate", DateTime.Now));
                ManagerFactory.GetManager<IUserLoginManager>().DeleteAll(dal, options, FlushMode.Flush);
                dal.CommitTransaction();
            }
        }

        // storage is in database, no need to save/restore
        public void Persist(string filename)
        {
            //nop
        }

        public void Restore(string filename)
        {
            //nop
        }

        #endregion
    }
}
