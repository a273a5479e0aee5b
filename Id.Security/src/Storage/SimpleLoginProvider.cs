/*
 * Keeps logins in one in-memory UserLoginRepository per provider instance and saves or loads it
 * through LoginRepositoryPersitenceHelper.
 */
namespace Id.Security.Storage
{
    public class SimpleLoginProvider : AbstractCacheLoginProvider
    {
        #region fields

        private readonly object syncLock = new object();

        private UserLoginRepository repository;

        #endregion

        protected override UserLoginRepository GetRepository()
        {
            // The outer check skips the lock once the repository exists. The inner check stops two
            // threads that both saw null from each creating a repository.
            if (repository == null)
            {
                lock (syncLock)
                {
                    if (repository == null)
                        repository = new UserLoginRepository();
                }
            }
            return repository;
        }

        #region public methods

        public override void Persist(string filename)
        {
            LoginRepositoryPersitenceHelper persitenceHelper = new LoginRepositoryPersitenceHelper();
            persitenceHelper.Persist(GetRepository(), filename);
        }

        public override void Restore(string filename)
        {
            LoginRepositoryPersitenceHelper persitenceHelper = new LoginRepositoryPersitenceHelper();
            UserLoginRepository newRepository = persitenceHelper.Restore(filename);
            // A null result from a failed read leaves the current logins in place.
            if (newRepository != null)
            {
                repository = newRepository;
            }
        }

        #endregion
    }
}
