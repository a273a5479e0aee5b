using System;
using System.Collections.Generic;
using Id.Common.Service;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Security.Base;

namespace Id.Cuverie.Info.Business.Security
{
	internal class UserAccess
	{
		public utilis User { get; set; }
		public DateTime? LastCheck { get; set; }
	}

    /// <summary>
    /// Caches user rows per login for each tenant. An entry older than 900 seconds (15 minutes) is
    /// reloaded on the next access.
    /// </summary>
    internal sealed class UserAccessRightsHelper
    {
        #region Attributs

        /// <summary>
        /// Liste des tenants
        /// </summary>
        // Pas reetrantS
        private IDictionary<String, UserAccess> access;

        private TenantInfo tenant;

        #endregion

        #region Singleton

        // Passage du singleton global à un singleton par tenant
        // Construit un singleton par tenant
        private static volatile IDictionary<TenantInfo, UserAccessRightsHelper> Instances;
        private static readonly Object SyncRoot = new Object();

        private UserAccessRightsHelper(TenantInfo tenant)
        {
            this.access = new Dictionary<String, UserAccess>();
            this.tenant = tenant;
        }

        private UserAccessRightsHelper()
        {
            this.access = new Dictionary<String, UserAccess>();
        }

        static UserAccessRightsHelper()
        {
            Instances = new Dictionary<TenantInfo, UserAccessRightsHelper>();
        }


        /// <summary>
        /// One helper per tenant, created once under the lock. TenantInfo must keep stable equality
        /// for the dictionary lookup to find it again.
        /// </summary>
        public static UserAccessRightsHelper GetInstance(TenantInfo tenant)
        {
            if (!Instances.ContainsKey(tenant))
            {
                lock (SyncRoot)
                {
                    if (!Instances.ContainsKey(tenant))
                    {
                        Instances.Add(tenant, new UserAccessRightsHelper(tenant));
                    }
                }
            }

            return Instances[tenant];
        }
        #endregion

        #region Methods

        private UserAccess GetUserAccess(String user)
        {
            UserAccess ua;

            lock (SyncRoot)
            {
            // On teste dans un premier temps s'il est en cache
            // Si oui, on teste si les droits de l'utilisateur sont tjs valides
            // S'ils ne le sont pas, on supprime le cache
            // S'ils le sont, on renvoie le cache
            if (access.ContainsKey(user))
            {
                ua = access[user];
                if (!IsValid(ua))
                {
                    access.Remove(user);
                }
                else
                {
                    return ua;
                }
            }
            lock (SyncRoot)
            {
                // On test une deuxième fois si l'element est en cache, au cas où il aurait été ajouté entre temps
                // - Sur le test de validité d'un ancien element
                // - Sur l'ajout car le premier lock viens de terminer
                if (!access.ContainsKey(user))
                {
                    UserAccess uaToInsert = new UserAccess();
                    // The DAL wrapper is opened for the tenant of this helper and disposed right
                    // after the lookup.
                    using (IDalCuverie dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant))
                    {
                        var usrManager = ManagerFactory.GetManager<IUserManager>();
                        uaToInsert.User = usrManager.GetByCode(dal.Dal, new UserPk { Code = user });
                        uaToInsert.LastCheck = DateTime.Now;
                    }

                    // On met l'objet dans le cache seulement s'il n'a pas était ajouté entre temps
                    access[user] = uaToInsert;
                }
            }

            // On renvoie l'objet depuis le cache (qu'on y ajoute ou non )
            return access[user];
            }
        }

        /// <summary>
        /// Returns false when there is no check time or the last check is more than 900 seconds
        /// old; exactly 900 seconds still counts as valid.
        /// </summary>
        private bool IsValid(UserAccess ua)
        {
            if (!ua.LastCheck.HasValue)
            {
                return false;
            }

            TimeSpan diff = DateTime.Now - ua.LastCheck.Value;
            // Si la date de cache date de plus de 15 minutes, on supprime la cache
            if (diff.TotalSeconds > 900)
            {
                return false;
            }

            return true;
        }


        public utilis GetUser(String login)
        {
            return GetUserAccess(login).User;
        }

        #endregion

        /// <summary>
        /// Empties this tenant's cache so every user is reloaded on next access.
        /// </summary>
        internal void ClearCaches()
        {
            lock (SyncRoot)
            {
                this.access.Clear();
            }
        }
    }

	public sealed class UserHelper
	{
		private UserHelper() { }

		/// <summary>
		/// Builds the context from the login of the current call, going through the tenant's user
		/// cache.
		/// </summary>
		public static UserContext CreateUserContext()
		{
			UserLogin login = LoginValidation.GetCurrentUser();

			return new UserContext(login, UserAccessRightsHelper.GetInstance(login.Tenant).GetUser(login.UserId));
		}

        public static UserContext CreateUserContext(UserLogin login)
        {
            return new UserContext(login, UserAccessRightsHelper.GetInstance(login.Tenant).GetUser(login.UserId));
        }
        public static void ClearCaches(TenantInfo tenant)
        {
            UserAccessRightsHelper.GetInstance(tenant).ClearCaches();
        }
    }
}
