using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Third;

namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Classe de paramètres du centre de pressage
    /// </summary>
    public class PressCenterParameters
    {
        /// <summary>
        /// Both are null when built with the delegation constructor, which then takes the no-user
        /// path in LoadParameters.
        /// </summary>
        private UserParametersHandler parametersHandler;
        private string user;

        /// <summary>
        /// Indique si le centre de pressage est actif pour la base
        /// </summary>
        public bool IsActive
        {
            get; private set;
        }

        /// <summary>
        /// Site associé au centre de pressage
        /// </summary>
        public string Site
        {
            get;
            set;
        }

        /// <summary>
        /// Opération de l'opération de dépotage
        /// </summary>
        public string UnloadingOperation
        {
            get; private set;
        }

        /// <summary>
        /// Opération d'écoulement de moût pour l'opération de dépotage
        /// </summary>
        public string MustOutletOperation
        {
            get; private set;
        }

        /// <summary>
        /// Opération d'écoulement extérieur du moût pour l'opération de dépotage
        /// </summary>
        public string ExternalMustOutletOperation
        {
            get; private set;
        }


        /// <summary>
        /// Catégorie de cuvier à utiliser pour l'opération de dépotage
        /// </summary>
        public string CisternCategory
        {
            get; private set;
        }

        /// <summary>
        /// Groupe d'analyses pour l'opération de dépotage
        /// </summary>
        public string UnloadingSampleGroup
        {
            get; private set;
        }

        /// <summary>
        /// Tiers du centre de pressage
        /// </summary>
        public string PressCenterThird
        {
            get; private set;
        }

        /// <summary>
        /// Site associé du tiers
        /// </summary>
        public string DestinationSite
        {
            get; private set;
        }

        /// <summary>
        /// Produit pour les boues
        /// </summary>
        public string MudsProduct
        {
            get; private set;
        }

        /// <summary>
        /// Produit pour les rebêches
        /// </summary>
        public string RebechesProduct
        {
            get; private set;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public PressCenterParameters(UserParametersHandler parametersHandler, string user)
        {
            this.parametersHandler = parametersHandler;
            this.user = user;
        }

        /// <summary>
        /// Constructeur pour une base en mode délégation
        /// </summary>
        public PressCenterParameters(string site)
        {
            this.Site = site;
        }

        /// <summary>
        /// With no user, only the PressingInterfaces module is needed and Site must already be set;
        /// with a user, the user's DFT_CENTRP flag and default site are also required.
        /// </summary>
        internal async Task LoadParameters(IDalCuverie dal)
        {
            var modules = await ModulesManager.GetInstance(dal.Tenant);
            if (string.IsNullOrEmpty(user))
            {
                if (!modules.Modules.PressingInterfaces)
                {
                    IsActive = false;
                    return;
                }
            }
            else
            {
                var uph = new UserParametersHelper(dal, user);
                if (!modules.Modules.PressingInterfaces || !await uph.GetBoolParameter("DEFAUT", "DFT_CENTRP"))
                {
                    IsActive = false;
                    return;
                }
                // Overwrites any Site set earlier with the user's default site.
                Site = await parametersHandler.GetDefaultSite();
            }
            // Marked active before the site checks; the checks below can still reset it or throw.
            IsActive = true;
            //Récupération du site
            var siteManager = BriroDor.Base.ManagerFactory.GetManager<ISiteManager>();
            var site = await siteManager.GetByCode(dal.Dal, new SitePk
            {
                Code = Site
            }).GetObjectAsync();
            if(site == null)
            {
                // A missing or unknown site is a configuration error and throws, unlike the
                // inactive outcomes above.
                throw new ArgumentException("Site par défaut non paramétré ou incorrect");
            }
            // A site with no unloading operation leaves the press centre inactive, and the other
            // properties keep their earlier values.
            if(string.IsNullOrEmpty(site.CPRDEP_SE))
            {
                IsActive = false;
                return;
            }
            //Récupération des paramétrages des opérations
            var operationDetailManager = BriroDor.Base.ManagerFactory.GetManager<IOperationDetailManager>();
            UnloadingOperation = site.CPRDEP_SE;
            MustOutletOperation = site.CPROSM_SE;
            ExternalMustOutletOperation = site.CPROSE_SE;
            CisternCategory = site.CPRCCI_SE;
            UnloadingSampleGroup = site.CPRGAN_SE;
            // All three details are read from the site's unloading operation; a missing row
            // leaves the matching property null.
            var detail = await operationDetailManager.GetByCode(dal.Dal, new OperationDetailPk
            {
                Operation = site.CPRDEP_SE,
                Type = "XXX",
                Parameter = "PROBRB_XX"
            }).GetObjectAsync();
            MudsProduct = detail?.VALTEX_OD;
            detail = await operationDetailManager.GetByCode(dal.Dal, new OperationDetailPk
            {
                Operation = site.CPRDEP_SE,
                Type = "XXX",
                Parameter = "PROREB_XX"
            }).GetObjectAsync();
            RebechesProduct = detail?.VALTEX_OD;
            detail = await operationDetailManager.GetByCode(dal.Dal, new OperationDetailPk
            {
                Operation = site.CPRDEP_SE,
                Type = "OXX",
                Parameter = "CODTIE_TI"
            }).GetObjectAsync();

            PressCenterThird = detail?.VALTEX_OD;
            //Récupération du site du tiers
            if (!string.IsNullOrEmpty(PressCenterThird))
            {
                var thirdManager = BriroDor.Base.ManagerFactory.GetManager<IThirdManager>();
                var third = await thirdManager.GetByCode(dal.Dal, new ThirdPk
                {
                    Code = PressCenterThird
                }).GetObjectAsync();
                DestinationSite = third?.CODSIT_SE;
            }
        }
    }
}
