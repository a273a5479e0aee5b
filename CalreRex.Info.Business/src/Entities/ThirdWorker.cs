/*
 * Reads thirds (ptiersp rows) and limits them to the companies the current user may see. The
 * Context property chooses the link table: management links (plivsoc) for Harvest, billing links
 * (ptiesop) otherwise. Company, Context and Details are shared state and must be set before any
 * read. CheckDataAccess guards a single third, and AddCompanyFilters narrows list reads through a
 * join. CompleteObjects then attaches addresses and/or contacts, loading them in batches of 100
 * codes.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Common;
using CalreRex.Info.Model.Entities;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Entities;

/// <summary>
/// Worker pour la lecture des tiers avec leurs adresses et contacts.
/// </summary>
public class ThirdWorker : BasicDataReader<ThirdInfo, ptiersp, uint>
{
    /// <summary>
    /// Contexte d'exécution (Gestion ou Facturation) - détermine les droits d'accès.
    /// </summary>
    public ApportsContext Context { get; set; }

    /// <summary>
    /// Code de la société - si défini, limite la sélection à cette société uniquement.
    /// </summary>
    public string? Company { get; set; }

    /// <summary>
    /// Détails additionnels à charger (Addresses, Contacts, ou les deux).
    /// </summary>
    public ThirdDetails Details { get; set; }

    /// <summary>
    /// Constructeur avec DAL.
    /// </summary>
    /// <param name="dal">Couche d'accès aux données.</param>
    public ThirdWorker(IDalWrapper dal) : base(dal)
    {
        // This is a method group, so the factory is called each time ManagerCreator is invoked,
        // not once here.
        ManagerCreator = ManagerFactory.GetManager<IThirdManager>;
    }

    #region CheckDataAccess

    /// <summary>
    /// A user who holds all companies passes at once. Otherwise the third must have at least one
    /// link row in the context's link table whose company is empty or authorized, and equal to
    /// Company when set. If none exists, DataForbiddenException is thrown.
    /// </summary>
    protected override async Task CheckDataAccess(ThirdInfo data, CancellationToken cancellationToken = default)
    {
        UserContext userContext = UserHelper.CreateUserContext();
        EntityRights rights = new EntityRights(dal.Dal, userContext);

        if (!await rights.HasAllCompanies())
        {
            IList<string> companies = await rights.GetAuthorizedCompanies();

            // Only Harvest uses management-company links; every other context value falls through
            // to billing-company links.
            if (Context == ApportsContext.Harvest)
            {
                IThirdManagementCompanyManager manager = ManagerFactory.GetManager<IThirdManagementCompanyManager>();

                IQuery<plivsoc> query = manager
                    .GetQuery(dal.Dal)
                    .Where(x => x.CODTIE_TI.Equals(data.Code));

                if (string.IsNullOrEmpty(Company))
                {
                    // A link with an empty company code counts as shared and passes whatever the
                    // rights. A third linked only to "" is readable even when the authorized list
                    // is empty.
                    query = query.Where(x => x.CODSOC_SO.Equals("") || companies.Contains(x.CODSOC_SO));
                }
                else
                {
                    // No hasAllCompanies shortcut is needed here, because this block only runs for
                    // users without all companies.
                    query = query.Where(x => x.CODSOC_SO.Equals("") || (x.CODSOC_SO.Equals(Company) && companies.Contains(x.CODSOC_SO)));
                }

                // AnyAsync only checks that a matching link exists; which company matched does not
                // matter.
                if (!await query.AnyAsync())
                {
                    throw new DataForbiddenException();
                }
            }
            else
            {
                IThirdBillingCompanyManager manager = ManagerFactory.GetManager<IThirdBillingCompanyManager>();

                IQuery<ptiesop> query = manager
                    .GetQuery(dal.Dal)
                    .Where(x => x.CODTIE_TI.Equals(data.Code));

                if (string.IsNullOrEmpty(Company))
                {
                    query = query.Where(x => x.CODSOC_SO.Equals("") || companies.Contains(x.CODSOC_SO));
                }
                else
                {
                    query = query.Where(x => x.CODSOC_SO.Equals("") || (x.CODSOC_SO.Equals(Company) && companies.Contains(x.CODSOC_SO)));
                }

                if (!await query.AnyAsync())
                {
                    throw new DataForbiddenException();
                }
            }
        }
    }

    #endregion

    #region Read

    /// <summary>
    /// The query is read-only and filtered by company, then loaded and reduced to one row per third
    /// code.
    /// </summary>
    protected override async Task<IList<ptiersp>> DoGetAll(IManager<ptiersp, uint> manager, FindOptions? options, CancellationToken cancellationToken = default)
    {
        IQuery<ptiersp> query = manager.GetQuery(dal.Dal, options)
                                       .ReadOnly();

        query = await AddCompanyFilters(query);

        // DistinctBy runs in memory after loading and keeps the first row for each CODTIE_TI,
        // removing duplicates the company join can produce.
        return (await query.ToListAsync(cancellationToken)).DistinctBy(x => x.CODTIE_TI).ToList();
    }

    /// <summary>
    /// Ajoute les filtres de société selon le contexte et les droits de l'utilisateur.
    /// </summary>
    /// <param name="query">Requête à filtrer.</param>
    /// <returns>Requête filtrée par sociétés.</returns>
    private async Task<IQuery<ptiersp>> AddCompanyFilters(IQuery<ptiersp> query)
    {
        UserContext userContext = UserHelper.CreateUserContext();
        EntityRights rights = new EntityRights(dal.Dal, userContext);

        bool hasAllCompanies = await rights.HasAllCompanies();
        // Filtering is skipped only for a user with all companies who asks for no specific
        // Company; that user gets the unfiltered query.
        if (!hasAllCompanies || !string.IsNullOrEmpty(Company))
        {
            // Only consulted when hasAllCompanies is false or no Company is requested.
            IList<string> companies = await rights.GetAuthorizedCompanies();

            if (Context == ApportsContext.Harvest)
            {
                IThirdManagementCompanyManager manager = ManagerFactory.GetManager<IThirdManagementCompanyManager>();

                IQuery<plivsoc> queryGes = manager.GetQuery(dal.Dal);

                if (string.IsNullOrEmpty(Company))
                {
                    queryGes = queryGes.Where(x => x.CODSOC_SO.Equals("") || companies.Contains(x.CODSOC_SO));
                }
                else
                {
                    // When hasAllCompanies is true, the authorized list is not consulted. For
                    // example, an all-company user with Company "A" sees thirds linked to "A" or
                    // to "".
                    queryGes = queryGes.Where(x => x.CODSOC_SO.Equals("") || (x.CODSOC_SO.Equals(Company) && (hasAllCompanies || companies.Contains(x.CODSOC_SO))));
                }

                // The join yields one row per matching link, so a third linked to several allowed
                // companies, or to a company and a shared link, can appear more than once; DoGetAll
                // keeps one row per third.
                query = query
                          .Join(queryGes, t => t.CODTIE_TI, c => c.CODTIE_TI,
                                (t, c) => t)
                          .Select(t => t);
            }
            else
            {
                // Same filtering and join as the Harvest branch, but against billing-company
                // links.
                IThirdBillingCompanyManager manager = ManagerFactory.GetManager<IThirdBillingCompanyManager>();

                IQuery<ptiesop> queryFac = manager.GetQuery(dal.Dal);

                if (string.IsNullOrEmpty(Company))
                {
                    queryFac = queryFac.Where(x => x.CODSOC_SO.Equals("") || companies.Contains(x.CODSOC_SO));
                }
                else
                {
                    queryFac = queryFac.Where(x => x.CODSOC_SO.Equals("") || (x.CODSOC_SO.Equals(Company) && (hasAllCompanies || companies.Contains(x.CODSOC_SO))));
                }

                query = query
                          .Join(queryFac, t => t.CODTIE_TI, c => c.CODTIE_TI,
                                (t, c) => t)
                          .Select(t => t);
            }
        }

        // The result is still an unexecuted query, so DoGetAll's options and the join run together
        // in one database read.
        return query;
    }

    #endregion

    #region CompleteObjects

    /// <inheritdoc />
    protected override async Task CompleteObjects(IList<ThirdInfo> result, CancellationToken cancellationToken = default)
    {
        // Each flag is tested on its own, so when both are set, addresses and contacts are both
        // loaded.
        if (Details.HasFlag(ThirdDetails.Addresses))
        {
            // The extractor finds the owning third by CODTIE_TI in the current chunk. The loader
            // only returns rows for codes in that chunk, so the lookup finds its key.
            await LoadDetails<ptiersa, AdditionalAddressInfo>(result, LoadAddresses,
                                                            (thirdsDict, address) => thirdsDict[address.CODTIE_TI],
                                                            (third, address) =>
                                                            {
                                                                // Lists are created only when a row arrives, so a
                                                                // third without addresses keeps Addresses null
                                                                // rather than an empty list.
                                                                third.Addresses ??= new List<AdditionalAddressInfo>();
                                                                third.Addresses.Add(address);
                                                            });
        }

        if (Details.HasFlag(ThirdDetails.Contacts))
        {
            await LoadDetails<ptiersc, ContactInfo>(result, LoadContacts,
                                                    (thirdsDict, address) => thirdsDict[address.CODTIE_TI],
                                                    (third, contact) =>
                                                    {
                                                        // As with addresses, Contacts stays null for a third
                                                        // that has no contact rows.
                                                        third.Contacts ??= new List<ContactInfo>();
                                                        third.Contacts.Add(contact);
                                                    });
        }
    }

    /// <summary>
    /// Returns every address row whose CODTIE_TI is among the given codes, using a single In
    /// criterion.
    /// </summary>
    private async Task<IList<ptiersa>> LoadAddresses(IEnumerable<string> thirds)
    {
        IThirdAddressManager manager = ManagerFactory.GetManager<IThirdAddressManager>();

        FindOptions options = new FindOptions();
        options.Where(Criteria.In(PtiersaFields.CODTIE_TI, thirds));

        return await manager.GetQuery(dal.Dal, options)
                            .ReadOnly()
                            .ToListAsync();
    }

    /// <summary>
    /// Same shape as LoadAddresses, reading contact rows instead.
    /// </summary>
    private async Task<IList<ptiersc>> LoadContacts(IEnumerable<string> thirds)
    {
        IThirdContactManager manager = ManagerFactory.GetManager<IThirdContactManager>();

        FindOptions options = new FindOptions();
        options.Where(Criteria.In(PtierscFields.CODTIE_TI, thirds));

        return await manager.GetQuery(dal.Dal, options)
                            .ReadOnly()
                            .ToListAsync();
    }

    /// <summary>
    /// Walks the thirds in blocks of 100 codes. For each block it loads the detail rows once, maps
    /// each row, and hands it to the owning third. For example, 250 thirds give three loads with
    /// 100, 100 and 50 codes.
    /// </summary>
    private async Task LoadDetails<InnerDataTp, InnerData>(IList<ThirdInfo> thirds,
                                                           Func<IEnumerable<string>, Task<IList<InnerDataTp>>> dataLoader,
                                                           Func<IDictionary<string, ThirdInfo>, InnerDataTp, ThirdInfo> dataExtractor,
                                                           Action<ThirdInfo, InnerData> valueAssigner)
    {
        // The mapper is built once and reused for every chunk and row.
        IGenericMapper<InnerDataTp, InnerData> mapper = new MapperFactory().GetMapper<InnerDataTp, InnerData>(true);

        const int chunkSize = 100;
        int index = 0;
        while (index < thirds.Count)
        {
            // Codes must be unique within a chunk, because ToDictionary throws on a duplicate key.
            IDictionary<string, ThirdInfo> thirdsChunk = thirds.Skip(index)
                                                               .Take(chunkSize)
                                                               .ToDictionary(x => x.Code, x => x);

            IList<InnerDataTp> data = await dataLoader(thirdsChunk.Keys);

            foreach (InnerDataTp item in data)
            {
                ThirdInfo worker = dataExtractor(thirdsChunk, item);
                valueAssigner(worker, mapper.Transform(item));
            }

            // The loop ends once index reaches or passes Count; Take simply returns fewer items
            // for the last partial chunk.
            index += chunkSize;
        }
    }

    #endregion
}
