/*
 * Serves tiers records by mapping each ptiersp row to InfoType and then filling in addresses,
 * contacts and company codes from other managers. Subclasses supply the manager, the base tiers
 * list for Find and a letter for the work-relation query. Get is the batch lookup: it resolves
 * identifiers, loads every related list up front, and joins them to the mapped entities through a
 * dictionary keyed by tiers code. GetSingle wraps Get, FindAll turns a context code into a Find
 * call, and GetId does a single lookup whose addresses go to OtherAddresses. Caller identifiers
 * pass through GetIdentifiers, so these methods need a live HTTP request.
 */
using CalreRex.Common.Tools.Service;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping.Entities;
using CalreRex.Info.Model.Common;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Entities;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Configuration;
using System.Linq;

namespace CalreRex.Info.Service.Impl.Entities
{
    /// <summary>
    /// Service exposant des opérations sur les tiers (clients, fournisseurs, intervenants)
    /// </summary>
    public abstract class AbstractEntityServices<InfoType> : ControllerBase
        where InfoType : EntityInfo
    {
        /// <summary>
        /// Converts a ptiersp row into the InfoType that every method here returns; it is set once
        /// by the constructor.
        /// </summary>
        protected IGenericMapper<ptiersp, InfoType> mapper;
        /// <summary>
        /// Holds the data layer whose Dal is passed to every manager call below.
        /// </summary>
        protected IDalApports dal;

        /// <summary>
        /// Supplies the manager for the concrete tiers kind; each method calls it anew, and GetId
        /// calls it twice.
        /// </summary>
        protected abstract IThirdManager CreateManager();
        /// <summary>
        /// Gives Find its starting list before any relation filter; filtreThird arrives as null
        /// when the request named no company.
        /// </summary>
        internal abstract Task<IList<ptiersp>> GetTiers(ILanteNiaDal dal, CompanyTypeFilter filtreSoc, UserContext userContext, ThirdFilter filtre);
        /// <summary>
        /// Passed with the year to GetThirdWorkWith in Find.
        /// </summary>
        internal abstract string GetTiersLetter();

        protected AbstractEntityServices(IDalApports dal,
            IGenericMapper<ptiersp,InfoType> mapper)
        {
            this.dal = dal;
            this.mapper = mapper;
        }

        /// <summary>
        /// Récupération des informations de base sur une liste de tiers via leur identifiant
        /// </summary>
        /// <param name="model">Modèle des entités dont on veut obtenir des informations</param>
        /// <returns>Liste des informations</returns>
        public virtual async Task<IList<InfoType>> Get(GetEntitiesDetailsModel model)
        {
            UserContext context = UserHelper.CreateUserContext();
            // Fetched up front for both company types; it is used only when a company link has an
            // empty company code.
            IList<string> allSoc = await new EntityRights(this.dal.Dal, context).GetAllCompanies(CompanyTypeFilter.Both);
            IThirdManager manager = CreateManager();
            // Identifiers are resolved before any query, so the tiers, address, contact and
            // company lookups all use the same internal codes.
            IList<string> idents = await GetIdentifiers(model.Identifiers);
            IThirdContactManager managerContact = ManagerFactory.GetManager<IThirdContactManager>();
            IThirdBillingCompanyManager managerSociete = ManagerFactory.GetManager<IThirdBillingCompanyManager>();
            IList<Entity> tiers = await manager.GetThirdsByCodes(this.dal.Dal, idents, CompanyTypeFilter.Both, context);
            IList<InfoType> entite = new List<InfoType>();
            // Unlike Find and GetId, this call passes a configured setting as a third argument,
            // and its rows fill BillingAddress rather than OtherAddresses.
            IList<ptiersa> adressCompl = await manager.GetAddresses(this.dal.Dal, idents, ConfigurationManager.AppSettings["adresse"]);
            IList<ptiersc> contacts = await managerContact.GetContacts(this.dal.Dal, idents);
            IList<ptiesop> companies = await managerSociete.GetCompaniesByThirds(this.dal.Dal, idents, context);
            IDictionary<string, InfoType> dictEntite = new Dictionary<string, InfoType>();
            foreach (Entity third in tiers)
            {
                InfoType info = this.mapper.Transform(third.Third);
                entite.Add(info);
                // The join key is the mapped EntityCode, while later loops look up by CODTIE_TI,
                // so a row only attaches when the two codes are equal; a second entity with the
                // same code makes Add throw.
                dictEntite.Add(info.EntityCode, info);
            }
            // Each matching address overwrites every billing field, so when a tiers has two
            // address rows, the fields from the later one are kept.
            foreach (ptiersa adresse in adressCompl)
            {
                if (dictEntite.ContainsKey(adresse.CODTIE_TI))
                {
                    if (dictEntite[adresse.CODTIE_TI].BillingAddress == null)
                    {
                        dictEntite[adresse.CODTIE_TI].BillingAddress = new AddressInfo();
                    }
                    dictEntite[adresse.CODTIE_TI].BillingAddress.PostalCode = adresse.CODPOS_XX;
                    dictEntite[adresse.CODTIE_TI].BillingAddress.Email = adresse.EMAIL1_XX;
                    dictEntite[adresse.CODTIE_TI].BillingAddress.Line1 = adresse.ADRES1_XX;
                    dictEntite[adresse.CODTIE_TI].BillingAddress.Line2 = adresse.ADRES2_XX;
                    dictEntite[adresse.CODTIE_TI].BillingAddress.Line3 = adresse.ADRES3_XX;
                    dictEntite[adresse.CODTIE_TI].BillingAddress.Phone1 = adresse.TELEP1_XX;
                    dictEntite[adresse.CODTIE_TI].BillingAddress.Phone2 = adresse.TELEP2_XX;
                    dictEntite[adresse.CODTIE_TI].BillingAddress.Cellphone1 = adresse.TELPOR_XX;
                    dictEntite[adresse.CODTIE_TI].BillingAddress.Town = adresse.NVILLE_XX;
                }
            }
            foreach (ptiesop societe in companies)
            {
                // A company link whose tiers was not returned is skipped.
                dictEntite.TryGetValue(societe.CODTIE_TI, out InfoType tier);
                if (tier != null)
                {
                    if (tier.Company == null)
                    {
                        tier.Company = new List<string>();
                    }
                    // A link with an empty company code adds every code in allSoc; for example,
                    // with allSoc holding A and B, the tiers gets both A and B instead of one
                    // entry.
                    if (societe.CODSOC_SO.Equals(""))
                    {
                        tier.Company.AddRange(allSoc);
                    }
                    else
                    {
                        tier.Company.Add(societe.CODSOC_SO);
                    }
                }
            }
            ContactDataToInfo mapperContact = new ContactDataToInfo();
            foreach (ptiersc contact in contacts)
            {
                // Like the company loop, a contact whose tiers was not returned is skipped.
                dictEntite.TryGetValue(contact.CODTIE_TI, out InfoType tier);
                if (tier != null)
                {
                    if (tier.Contacts == null)
                    {
                        tier.Contacts = new List<ContactInfo>();
                    }
                    tier.Contacts.Add(mapperContact.Transform(contact));
                }
            }
            return entite;
        }

        /// <summary>
        /// Récupération des informations de base sur un tiers via son identifiant
        /// </summary>
        /// <param name="id">Identifiant de l'entité</param>
        /// <param name="annee">Année concernée</param>
        /// <returns>Informations du tiers, ou null s'il n'est pas trouvé</returns>
        public virtual async Task<InfoType> GetSingle(string id, string annee)
        {
            IList<string> codes = new List<string> { id };
            // The result is whatever Get returns for a one-item list.
            IList<InfoType> list = await this.Get(new GetEntitiesDetailsModel
            {
                Identifiers = codes
            ,
                Year = annee
            }
            );
            // Zero matches and more than one match both give null; only exactly one entity is
            // returned.
            if (list.Count == 1)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Retrouve les informations des entités correspondant aux critères indiqués
        /// </summary>
        /// <param name="model">Critères de chaque tier revenu souhaité</param>
        public virtual async Task<IList<InfoType>> Find(FindThirdsModel model)
        {
            UserContext context = UserHelper.CreateUserContext();
            IThirdManager manager = CreateManager();
            CompanyTypeFilter filtreSoc;
            // Harvest narrows the company filter to Provider; Billing and any other context use
            // Both.
            switch (model.Context.Context)
            {
                case ApportsContext.Harvest:
                    filtreSoc = CompanyTypeFilter.Provider;
                    break;
                case ApportsContext.Billing:
                    filtreSoc = CompanyTypeFilter.Both;
                    break;
                default:
                    filtreSoc = CompanyTypeFilter.Both;
                    break;
            }
            ThirdFilter filtreThird;
            if (model.Context.Company != null)
            {
                filtreThird = new ThirdFilter { Company = model.Context.Company };
            }
            else
            {
                filtreThird = null;
            }
            // Mapped rows are keyed by CODTIE_TI, and a duplicate code in the returned list makes
            // Add throw.
            IList<ptiersp> tiers = await GetTiers(this.dal.Dal, filtreSoc, context, filtreThird);
            IDictionary<string, InfoType> dictEntite = new Dictionary<string, InfoType>();
            foreach (ptiersp value in tiers)
            {
                InfoType info = this.mapper.Transform(value);
                dictEntite.Add(value.CODTIE_TI, info);
            }
            IDictionary<string, InfoType> filteredTiers = new Dictionary<string, InfoType>();
            // The relation filter runs only when both a year and a ThirdFilter are given;
            // otherwise every tiers from GetTiers is returned.
            if (!string.IsNullOrEmpty(model.Context.Year) && model.ThirdFilter != null)
            {
                IList<pctttie> work = await ManagerFactory.GetManager<IContractsManager>().GetThirdWorkWith(this.dal.Dal, dictEntite.Keys.ToList(), GetTiersLetter(), model.Context.Year);
                foreach (pctttie workWith in work)
                {
                    // The first work row that passes keeps the tiers, the ContainsKey check stops
                    // a second Add for the same code, and rows for tiers outside dictEntite are
                    // ignored.
                    if (!filteredTiers.ContainsKey(workWith.CODTIE_TI) && dictEntite.ContainsKey(workWith.CODTIE_TI))
                    {
                        if (FilterRelationTiers(model.ThirdFilter.ThirdRelations, workWith.TYPTIE_TT, workWith))
                        {
                            filteredTiers.Add(workWith.CODTIE_TI, dictEntite[workWith.CODTIE_TI]);
                        }
                    }
                }
            }
            else
            {
                // Both names now refer to the same dictionary, so the detail loops below change
                // the same InfoType objects.
                filteredTiers = dictEntite;
            }
            // Details are added only when WithDetails is true; an unset or false flag returns the
            // mapped tiers without addresses or contacts.
            if (model.WithDetails == true)
            {
                // Called without the setting Get uses, so every address row is added as an extra
                // entry in OtherAddresses.
                IList<ptiersa> addresses = await manager.GetAddresses(this.dal.Dal, filteredTiers.Keys.ToList());
                AddressDataToInfo mapperAddress = new AddressDataToInfo();
                foreach (ptiersa address in addresses)
                {
                    if (filteredTiers.ContainsKey(address.CODTIE_TI))
                    {
                        if (filteredTiers[address.CODTIE_TI].OtherAddresses == null)
                        {
                            filteredTiers[address.CODTIE_TI].OtherAddresses = new List<AddressInfo>();
                        }
                        filteredTiers[address.CODTIE_TI].OtherAddresses.Add(mapperAddress.Transform(address));
                    }
                }
                IList<ptiersc> contacts = await ManagerFactory.GetManager<IThirdContactManager>().GetContacts(this.dal.Dal, filteredTiers.Keys.ToList());
                ContactDataToInfo mapperContact = new ContactDataToInfo();
                foreach (ptiersc contact in contacts)
                {
                    // The contact lookup indexes the dictionary directly, unlike the ContainsKey
                    // check used for addresses just above.
                    InfoType tier = filteredTiers[contact.CODTIE_TI];
                    if (tier != null)
                    {
                        if (tier.Contacts == null)
                        {
                            tier.Contacts = new List<ContactInfo>();
                        }
                        tier.Contacts.Add(mapperContact.Transform(contact));
                    }
                }
            }
            return filteredTiers.Values.ToList();
        }

        /// <summary>
        /// Retrieve information about all third
        /// </summary>
        /// <param name="contexte">Context code</param>
        /// <returns>List of information</returns>
        public virtual async Task<IList<InfoType>> FindAll(string contexte)
        {
            ApportsContext context;

            // Only "1" selects Harvest; "0", any other value or null falls back to Billing. For
            // example, "1" gives Harvest, and Find then uses the Provider company filter.
            switch (contexte)
            {
                case "0":
                    context = ApportsContext.Billing;
                    break;
                case "1":
                    context = ApportsContext.Harvest;
                    break;
                default:
                    context = ApportsContext.Billing;
                    break;
            }

            ContextInfo ctx = new ContextInfo
            {
                Context = context
            };
            // No year, no ThirdFilter and no WithDetails are set, so Find returns every tiers for
            // the context with no relation filter and no details.
            return await this.Find(new FindThirdsModel()
            {
                Context = ctx
            });
        }

        /// <summary>
        /// Récupération d'informations sur un tiers via son identifiant
        /// </summary>
        /// <param name="id">identifiant du tiers</param>
        /// <returns>Informations récupérées</returns>
        public virtual async Task<InfoType> GetId(string id)
        {
            IList<string> idents = await GetIdentifiers(new List<string> { id });
            // An empty resolution returns null, while a resolved code with no stored tiers throws
            // DataNotFoundException below; callers see two different outcomes.
            if (idents == null || idents.Count == 0)
            {
                return null;
            }
            id = idents.First();
            IThirdManager manager = CreateManager();
            ThirdPk pk = new ThirdPk { Code = id };
            ptiersp entite = await manager.GetByCode(this.dal.Dal, pk).GetObjectAsync();
            if (entite == null)
            {
                throw new DataNotFoundException();
            }
            IList<string> list = new List<string>();
            list.Add(id);
            InfoType info = this.mapper.Transform(entite);
            // Address and contact rows are also checked against EntityCode, so rows returned for
            // another code are dropped.
            IList<ptiersa> adresses = await CreateManager().GetAddresses(this.dal.Dal, list);
            AddressDataToInfo mapperAddress = new AddressDataToInfo();
            foreach (ptiersa adresse in adresses)
            {
                if (info.EntityCode == adresse.CODTIE_TI)
                {
                    if (info.OtherAddresses == null)
                    {
                        info.OtherAddresses = new List<AddressInfo>();
                    }
                    info.OtherAddresses.Add(mapperAddress.Transform(adresse));
                }
            }
            IList<ptiersc> contacts = await ManagerFactory.GetManager<IThirdContactManager>().GetContacts(this.dal.Dal, list);
            ContactDataToInfo mapperContact = new ContactDataToInfo();
            foreach (ptiersc contact in contacts)
            {
                if (info.EntityCode == contact.CODTIE_TI)
                {
                    if (info.Contacts == null)
                    {
                        info.Contacts = new List<ContactInfo>();
                    }
                    info.Contacts.Add(mapperContact.Transform(contact));
                }
            }
            return info;
        }

        /// <summary>
        /// Converts caller identifiers into internal tiers codes, choosing the path from the
        /// identity type in the current request headers.
        /// </summary>
        private async Task<IList<string>> GetIdentifiers(IList<string> list)
        {
            // For Internal the codes are already internal and pass through as given. Other
            // identity kinds are looked up.
            IdentityType identity = HttpHeaderHelper.GetHelper(this.Request.Headers).GetIdentityType();

            if (identity == IdentityType.Internal)
            {
                return list;
            }

            EntityIdentifierHelper helper = new EntityIdentifierHelper(this.dal.Dal);

            // Non-internal identifiers go to EntityIdentifierHelper along with this subclass's
            // manager, so the kind of tiers searched follows CreateManager.
            return await helper.GetTiers(list, identity, this.CreateManager());
        }

        /// <summary>
        /// True only when the first relation whose Type equals typeTiers lists tiers.CODTIE_TT; for
        /// example, with relations [{Type "C", Thirds ["X"]}], type "C" and code "X" give true,
        /// while type "F" gives false.
        /// </summary>
        internal bool FilterRelationTiers(IList<ThirdRelationsInfo> list, string typeTiers, pctttie tiers)
        {
            bool relation = false;
            int pos = -1;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Type == typeTiers)
                {
                    pos = i;
                    break;
                }
            }
            if (pos != -1)
            {
                // Only the first relation with a matching type is checked; later entries with the
                // same type are never consulted.
                if (list[pos].Thirds.IndexOf(tiers.CODTIE_TT) != -1)
                {
                    relation = true;
                }
            }
            return relation;
        }
    }
}
