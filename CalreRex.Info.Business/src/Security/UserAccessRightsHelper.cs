using CalreRex.Data.Base;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model;
using Id.Common.IoC;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Security.Base;

namespace CalreRex.Info.Business.Security
{
    #region UserAccess
    /// <summary>
    /// Cache entry for one user: the loaded user row and when it was loaded.
    /// </summary>
    internal class UserAccess
    {
        public butilis Utilisateur
        {
            get;
            set;
        }

        /// <summary>
        /// Null means never loaded, so IsValid treats the entry as stale.
        /// </summary>
        public DateTime? LastCheck
        {
            get;
            set;
        }
    }
    #endregion

    /// <summary>
    /// One instance per tenant, each caching user rows by login for up to fifteen minutes.
    /// </summary>
    internal sealed class UserAccessRightsHelper
    {
        #region Properties
        private IDictionary<string, UserAccess> access;

        private TenantInfo tenant;

        /// <summary>
        /// Instances live for the whole process; there is no removal, so each tenant seen stays
        /// cached.
        /// </summary>
        private static volatile IDictionary<TenantInfo, UserAccessRightsHelper> instances;
        private static object syncRoot;
        #endregion

        #region Constructor
        /// <summary>
        /// Private constructor. Instance can only be created internally.
        /// </summary>
        private UserAccessRightsHelper(TenantInfo tenant)
        {
            // Keyed by login as passed in, so logins differing in case get separate entries.
            this.access = new Dictionary<string, UserAccess>();
            this.tenant = tenant;
        }

        static UserAccessRightsHelper()
        {
            // Set up once in the static constructor so GetInstance never sees a null dictionary.
            instances = new Dictionary<TenantInfo, UserAccessRightsHelper>();
            syncRoot = new object();
        }
        #endregion

        #region Functions 

        /// <summary>
        /// Double-checked creation: the unlocked test is only a shortcut, the test inside the lock
        /// guarantees one instance per tenant key.
        /// </summary>
        public static UserAccessRightsHelper GetInstance(TenantInfo tenant)
        {
            //si pas d'instance
            if (!instances.ContainsKey(tenant))
            {
                //on lock le bloc
                lock (syncRoot)
                {
                    //on reteste pour assurer la creation mono instance
                    if (!instances.ContainsKey(tenant))
                    {
                        //creation de l'instance
                        instances.Add(tenant, new UserAccessRightsHelper(tenant));
                    }
                }
            }

            //retour de l'instance
            return instances[tenant];
            
        }

        /// <summary>
        /// Gets the user access.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        private UserAccess GetUserAccess(string user)
        {
            #region check cache
            // Fresh entries are returned from the cache; stale ones are dropped so the locked
            // block below reloads them.
            lock (syncRoot)
            if (access.ContainsKey(user))
            {
                UserAccess utilisateur = access[user];
                if (IsValid(utilisateur))
                {
                    return utilisateur;
                }
                else
                {
                    access.Remove(user);
                }
            }
            #endregion

            #region get data
            UserAccess result = null;
            // The same syncRoot as instance creation, so user loads for all tenants are
            // serialized.
            lock (syncRoot)
            {
                //on teste si besoins d'ajout dans le cache
                if (!access.ContainsKey(user))
                {
                    // Only the thread that finds the key still missing loads it; another thread
                    // that was waiting on the lock reads the cached entry instead.
                    result = new UserAccess();

                    //recupere infos dans la base
                    using (var dal = ManagerFactory.GetDalWrapper<IDalBase>("DalBaseWrapper", tenant))
                    {
                        var userManager = ManagerFactory.GetManager<IUserManager>();
                        // GetByCode may find no user; the entry is cached anyway and callers
                        // reading Utilisateur must allow for null.
                        result.Utilisateur = userManager.GetByCode(dal.Dal, new UserPk { Code = user });
                        result.LastCheck = DateTime.Now;
                    }

                    //ajout dans le cache
                    access[user] = result;
                }
                else
                {
                    result = access[user];
                }
            }
            #endregion

            //retour résultats
            return result;
        }

        /// <summary>
        /// Indicates if user must be reloaded from db.
        /// </summary>
        /// <param name="ua">The ua.</param>
        /// <returns></returns>
        private bool IsValid(UserAccess ua)
        {
            // An entry without a load time is always reloaded.
            if (!ua.LastCheck.HasValue)
            {
                return false;
            }
            // Uses local time, so a clock change can make an entry look older or newer than it is.
            TimeSpan timeSinceLastCheck = (DateTime.Now - ua.LastCheck.Value);

            //on rafraichit tous les quart d'heures
            if (timeSinceLastCheck.TotalSeconds > 60 * 15)
            {
                // Over 900 seconds (60 * 15) the entry counts as stale, e.g. loaded at 10:00:00,
                // stale after 10:15:00.
                return false;
            }

            return true;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Gets the current user.
        /// </summary>
        public butilis GetUser(string login)
        {
            // Returns null when the user row was not found.
            return GetUserAccess(login).Utilisateur;
        }

        /// <summary>
        /// Gets the companies the user is authorized to access.
        /// </summary>
        /// <param name="type">The company type.</param>
        /// <param name="login">The login.</param>
        /// <returns></returns>
        public async Task<IList<string>> GetAuthorizedCompanies(CompanyTypeFilter type, UserLogin login)
        {
            // Checked before use because the overload reads login.UserId.
            if (login == null)
            {
                throw new System.ArgumentNullException("login");
            }

            return await this.GetAuthorizedCompanies(type, login.UserId);
        }

        /// <summary>
        /// Gets the companies the user is authorized to access.
        /// </summary>
        /// <param name="type">The company type.</param>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public async Task<IList<string>> GetAuthorizedCompanies(CompanyTypeFilter type, string user)
        {
            if (user == null)
            {
                throw new System.ArgumentNullException("user");
            }

            // Throws if the user row was not found, since Utilisateur is then null.
            UserAccess ua = GetUserAccess(user);
            List<string> societes = new List<string>();
            using (var dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant))
            {
                //droits princpaux
                if (ua.Utilisateur.NIVEAU_UT == (int)UserLevel.SpecificRights)
                {

                    // A limited user gets one right per row; an empty CODDON_AC grants every
                    // company of the requested type.
                    foreach (pparacc s in
                            await ManagerFactory.GetManager<IParamAccessManager>().GetCompanyRights(dal.Dal, new UserContext(ua.Utilisateur)))
                    {
                        //on teste la societe
                        if (s.CODDON_AC.Equals(""))
                        {
                            //toutes les sociétés
                            societes.AddRange(await GetAllCompanies(type));
                        }
                        else
                        {
                            //la société spécifée
                            societes.Add(s.CODDON_AC);
                        }
                    }
                }
                else
                {
                    //toutes les societes
                    societes.AddRange(await GetAllCompanies(type));
                }
            }

            // Duplicates are not removed when a limited user has both an "all" row and specific
            // rows.
            return societes;
        }

        /// <summary>
        /// Gets all companies.
        /// </summary>
        /// <returns></returns>
        private async Task<IEnumerable<string>> GetAllCompanies(CompanyTypeFilter type)
        {
            List<string> societes = new List<string>();
            using (var dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant))
            {
                var manager = ManagerFactory.GetManager<ICompanyManager>();
                FindOptions criteria = new FindOptions();
                if (type == CompanyTypeFilter.ManagementCompany)
                {
                    // Management companies are flagged by SOCGES_SO, billing ones by SOCPAI_SO.
                    criteria.AddCriterion(Criteria.Equals("SOCGES_SO", true));
                }
                else
                {
                    criteria.AddCriterion(Criteria.Equals("SOCPAI_SO", true));
                }

                foreach (psociet item in await manager.GetAllAsync(dal.Dal, criteria))
                {
                    societes.Add(item.CODSOC_SO);
                }
            }

            return societes;
        }
        #endregion

        /// <summary>
        /// The next GetUserAccess for any user of this tenant reloads from the database.
        /// </summary>
        internal void ClearCaches()
        {
            lock (syncRoot)
            {
                access.Clear();
            }
        }

        /// <summary>
        /// Enumerates without the lock, so a tenant added at the same moment can break the loop.
        /// </summary>
        internal static void ClearAllCaches()
        {
            foreach (var kvp in instances)
            {
                kvp.Value.ClearCaches();
            }
        }
        
    }
}
