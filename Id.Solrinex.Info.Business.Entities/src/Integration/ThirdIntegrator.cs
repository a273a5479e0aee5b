/*
 * Imports one partner ("tiers") and its child records in one pass. Integrate first validates the
 * address, contact, relation and configurable-data patches and the partner data, then creates or
 * updates the partner row. It then applies the child patches in a fixed order and exports the
 * partner. IdentityType decides whether the incoming Code is matched against the internal code or
 * the external code. tiers.Code is rewritten along the way, by the codifier for a new partner or
 * by the stored internal code for a found one, and every later step keys its rows on that
 * rewritten value.
 */
using CalreRex.Common.Tools.Data;
using CalreRex.Common.Tools.Service;
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Common.Query.Criteria;
using Id.Common.Query;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Solrinex.Info.Business.Entities.Export;
using Id.Solrinex.Info.Business.Entities.Tools;
using Id.Solrinex.Info.Model.Entities;
using Id.Security.Base;
using System.Linq.Expressions;
using System.Reflection;

namespace Id.Solrinex.Info.Business.Entities.Integration;

/// <summary>
/// Holds one data access object that is handed to every manager call, checker, codifier,
/// configurable-data handler and exporter it creates, so all reads and writes of one import go
/// through the same dal.
/// </summary>
public class ThirdIntegrator
{
    ILanteNiaDal dal = null;

    /// <summary>
    /// Built on the same dal in the constructor; when IsActivated, CheckDataTiers draws a fresh
    /// partner code from it for a partner that is not yet stored.
    /// </summary>
    ThirdCodifier codifier;

    /// <summary>
    /// Chooses how the incoming Code is read: Solrinex and Internal match the partner code,
    /// External matches the CODEXT_TI column. The constructor sets it to Solrinex, so callers
    /// change it after construction and before Integrate.
    /// </summary>
    public IdentityType IdentityType { get; set; }

    public ThirdIntegrator(ILanteNiaDal dal)
    {
        this.dal = dal;
        IdentityType = IdentityType.Solrinex;
        codifier = new ThirdCodifier(dal);
    }

    /// <summary>
    /// Import d'un tiers avec ses enfants
    /// <para>Importe les patches</para>
    /// <para>Exporte le tiers</para>
    /// </summary>
    /// <param name="tiers">Tiers à importer</param>
    /// <returns>Tâche asynchrone</returns>
    public async Task Integrate(ThirdPatch tiers)
    {
        // Validation runs before any write: CheckPatches and CheckDataTiers throw
        // DataValidationException, so a rejected import leaves the database untouched.
        CheckPatches(tiers);

        // Must run before GetDbThird because it may replace tiers.Code with a codifier counter for
        // a partner it could not find.
        await CheckDataTiers(tiers);

        IThirdManager manager = ManagerFactory.GetManager<IThirdManager>();
        // Besides returning the stored row, GetDbThird overwrites tiers.Code with its internal
        // code, so with External identity the child patches and the export below use the internal
        // code, not the external one.
        gtiersp dbTiers = await GetDbThird(tiers);
        ExportMode mode;
        if (dbTiers == null)
        {
            // Reached only when no stored partner was found; CheckDataTiers has already rejected a
            // missing ThirdData when its own lookup found nothing.
            dbTiers = MapperFacade.Map<ThirdInfo, gtiersp>(tiers.ThirdData);
            // Set after mapping so the incoming or codifier-assigned code overrides whatever the
            // mapper produced.
            dbTiers.CODTIE_TI = tiers.Code;
            // On creation the creation and modification traces share the same value; TRCMOD_TI
            // takes the local clock time.
            dbTiers.QCREAT_XX = global::CalreRex.Common.Tools.Common.Utils.GetTrace();
            dbTiers.QMODIF_XX = dbTiers.QCREAT_XX;
            dbTiers.TRCMOD_TI = DateTime.Now;
            await manager.CreateAsync(dal, dbTiers);
            // The mode is passed on to ApplyDefaultThirdLink, where it decides whether default
            // links are rebuilt, and to the exporter.
            mode = ExportMode.Creation;
        }
        else
        {
            // An existing partner may come with child patches only; without ThirdData there is
            // nothing to map and the stored row is kept.
            if (tiers.ThirdData != null)
                dbTiers = MapperFacade.Map<ThirdInfo, gtiersp>(tiers.ThirdData, new UpdateMappingContext<gtiersp>(dbTiers));
            // An update always refreshes the modification trace and time, even when only child
            // patches were sent.
            dbTiers.QMODIF_XX = global::CalreRex.Common.Tools.Common.Utils.GetTrace();
            dbTiers.TRCMOD_TI = DateTime.Now;
            await manager.UpdateAsync(dal, dbTiers);
            mode = ExportMode.Modification;
        }

        // Child rows are keyed on tiers.Code, so they are written only after the partner row
        // exists under that code.
        await ApplyPatches(tiers, mode);

        // The export runs last so it sees the partner together with every child change made above.
        ThirdExporterFacade exp = new ThirdExporterFacade(dal);
        await exp.Export(dbTiers.CODTIE_TI, mode);
    }

    /// <summary>
    /// Recherche du tiers en base, initialisation du code
    /// </summary>
    /// <param name="tiers">Tiers recherché</param>
    private async Task<gtiersp> GetDbThird(ThirdPatch tiers)
    {
        IThirdManager manager = ManagerFactory.GetManager<IThirdManager>();
        gtiersp dbTiers = null;
        // Any IdentityType other than the three handled leaves dbTiers null, so Integrate then
        // follows the creation path.
        switch (IdentityType)
        {
            case IdentityType.Solrinex:
            case IdentityType.Internal:
                // Internal is looked up the same way as Solrinex: the incoming value is treated as the
                // internal partner code.
                dbTiers = await manager.GetByCode(dal, new ThirdPk { Code = tiers.Code }).GetObjectAsync();
                break;
            case IdentityType.External:
                // The incoming Code holds the external code here.
                dbTiers = await GetByExternalCode(manager, tiers.Code);
                break;
            default:
                break;
        }
        // Replaces the incoming value with the stored internal code; for Solrinex and Internal
        // this is the same value, for External it swaps the external code for the internal one.
        if (dbTiers != null)
            tiers.Code = dbTiers.CODTIE_TI;

        return dbTiers;
    }

    /// <summary>
    /// Contrôle des patches
    /// </summary>
    /// <param name="tiers">Patches du tiers</param>
    public void CheckPatches(ThirdPatch tiers)
    {
        // Each list is validated on its own and throws its own exception, so failures in a later
        // list are reported only once the earlier lists pass.
        CheckPatches(tiers.Addresses, new AdressePatchChecker(dal));
        CheckPatches(tiers.Contacts, new ContactPatchChecker(dal));
        CheckPatches(tiers.Relations, new RelationPatchChecker(dal));
        CheckPatches(tiers.ConfigurableData, new DonneesParametrablesPatchChecker(dal));
    }

    /// <summary>
    /// Partner whose external code is the given one; when several partners share it, the first one
    /// returned is used.
    /// </summary>
    private Task<gtiersp> GetByExternalCode(IThirdManager manager, string code)
    {
        FindOptions option = new();
        // The criterion compares CODEXT_TI to the incoming code exactly; a null result means the
        // partner is treated as unknown.
        option.AddCriterion(Criteria.Equals(gtiersp.Property.CODEXT_TI, code));
        return manager.GetQuery(dal, option).FirstOrDefaultAsync();
    }

    /// <summary>
    /// Contrôle des données tiers
    /// </summary>
    /// <param name="tiers">Tiers à contrôler</param>
    /// <param name="direct">Attribution d'un code à un nouveau tiers</param>
    public async Task CheckDataTiers(ThirdPatch tiers, bool direct = true)
    {
        // Failures are gathered here rather than thrown one by one, so the caller gets every
        // problem with the partner data in a single exception.
        ValidationResult vr = new();

        IThirdManager managerTiers = ManagerFactory.GetManager<IThirdManager>();
        ThirdPk pkTiers = new() { Code = tiers.Code };
        // This lookup follows IdentityType, so with External an existing partner is found by
        // its external code and keeps the incoming code.
        gtiersp tierSearch;
        if (IdentityType == IdentityType.External)
            tierSearch = await GetByExternalCode(managerTiers, tiers.Code);
        else
            tierSearch = managerTiers.GetByCode(dal, pkTiers);

        // An unknown partner needs ThirdData, and with direct left at its default of true and the
        // codifier active it also gets a new code; otherwise the incoming code is kept as the new
        // partner's code.
        if (tierSearch == null)
        {
            if (tiers.ThirdData == null)
                vr.AddFailure(new ValidationFailure("TiersData", null, "Les informations tiers sont obligatoires pour un nouveau tiers"));

            if (direct && codifier.IsActivated)
                tiers.Code = await codifier.NextCounter();
        }

        // Each coded field is checked against its reference table only when it is filled, so empty
        // fields pass; DataCheck is built on the same vr and records its results there. Only Name
        // is mandatory.
        if (tiers.ThirdData != null)
        {
            DataCheck dck = new(dal, vr);
            if (!string.IsNullOrEmpty(tiers.ThirdData.Title))
                dck.Check<gtabfic>(ManagerFactory.GetManager<ITitleManager>(),
                                   "civilité",
                                   new TitlePk { Code = tiers.ThirdData.Title });

            if (!string.IsNullOrEmpty(tiers.ThirdData.Category))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCategoryManager>(),
                                   "catégorie",
                                   new ThirdCategoryPk() { Code = tiers.ThirdData.Category });

            if (!string.IsNullOrEmpty(tiers.ThirdData.Sector))
                dck.Check<gtabfic>(ManagerFactory.GetManager<ISectorAssignmentManager>(),
                                   "secteur",
                                   new SectorAssignmentPk() { Code = tiers.ThirdData.Sector });

            if (!string.IsNullOrEmpty(tiers.ThirdData.Country))
                dck.Check<gpays>(ManagerFactory.GetManager<ICountryManager>(),
                                 "pays",
                                 new CountryPk() { Code = tiers.ThirdData.Country });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData1))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData01Manager>(),
                                   "particularité 1",
                                   new ThirdCustomData01Pk() { Code = tiers.ThirdData.CustomData1 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData2))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData02Manager>(),
                                   "particularité 2",
                                   new ThirdCustomData02Pk() { Code = tiers.ThirdData.CustomData2 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData3))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData03Manager>(),
                                   "particularité 3",
                                   new ThirdCustomData03Pk() { Code = tiers.ThirdData.CustomData3 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData4))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData04Manager>(),
                                   "particularité 4",
                                   new ThirdCustomData04Pk() { Code = tiers.ThirdData.CustomData4 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData5))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData05Manager>(),
                                   "particularité 5",
                                   new ThirdCustomData05Pk() { Code = tiers.ThirdData.CustomData5 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData6))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData06Manager>(),
                                   "particularité 6",
                                   new ThirdCustomData06Pk() { Code = tiers.ThirdData.CustomData6 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData7))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData07Manager>(),
                                   "particularité 7",
                                   new ThirdCustomData07Pk() { Code = tiers.ThirdData.CustomData7 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData8))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData08Manager>(),
                                   "particularité 8",
                                   new ThirdCustomData08Pk() { Code = tiers.ThirdData.CustomData8 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData9))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData09Manager>(),
                                   "particularité 9",
                                   new ThirdCustomData09Pk() { Code = tiers.ThirdData.CustomData9 });

            if (!string.IsNullOrEmpty(tiers.ThirdData.CustomData10))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdCustomData10Manager>(),
                                   "particularité 10",
                                   new ThirdCustomData10Pk() { Code = tiers.ThirdData.CustomData10 });

            if (string.IsNullOrEmpty(tiers.ThirdData.Name))
                vr.AddFailure(new ValidationFailure("Nom", null, "Nom obligatoire"));
        }

        // Thrown once with all collected failures, after both the existence rule and the reference
        // checks have run.
        if (vr.ErrorCount > 0)
            throw new DataValidationException(vr);

    }

    /// <summary>
    /// Contrôle d'une liste de patches
    /// </summary>
    /// <param name="patches">Patches à contrôler</param>
    /// <param name="checker">Contrôleur des données du patch</param>
    private void CheckPatches<T>(IList<Patch<T>> patches, PatchChecker<T> checker)
        where T : class
    {
        // A null list means the caller sent no change for that kind of child, which is accepted.
        if (patches == null)
            return;

        ValidationResult vr = new();
        // Only Create, Modify and Delete need Data; DeleteAll and any other operation pass without
        // checks, since DeleteAll carries no data.
        foreach (Patch<T> patch in patches)
            if (patch.Operation == PatchOperation.Create || patch.Operation == PatchOperation.Modify || patch.Operation == PatchOperation.Delete)
            {
                if (patch.Data == null)
                    vr.AddFailure(new ValidationFailure("Data", null, "Missing data for patch"));
                else
                    checker.Check(patch, vr).GetAwaiter().GetResult();
            }

        // All failures of the list are thrown together, so a single bad patch rejects the whole
        // import.
        if (vr.ErrorCount > 0)
            throw new DataValidationException(vr);
    }

    /// <summary>
    /// Exécute les patches sur le tiers correspondant au code passé en paramètre
    /// <para>Aucun export du tiers</para>
    /// </summary>
    /// <param name="tiers">Patches du tiers</param>
    private async Task ApplyPatches(ThirdPatch tiers, ExportMode mode)
    {
        // Order matters: relations and default links are written before configurable data because
        // ApplyPatchesDonnees derives the user's authorized data from the partner's link types.
        if (tiers.Addresses != null)
            await ApplyPatchesAddresses(tiers);

        if (tiers.Contacts != null)
            await ApplyPatchesContacts(tiers);

        if (tiers.Relations != null)
            await ApplyPatchesRelations(tiers);

        // Runs whether or not relation patches were sent, since default links come from the
        // partner's category rather than from the patch.
        await ApplyDefaultThirdLink(tiers, mode);

        if (tiers.ConfigurableData != null)
            await ApplyPatchesDonnees(tiers);
    }

    private async Task ApplyPatchesAddresses(ThirdPatch tiers)
    {
        // Import des patches basés sur le numéro
        await HandleDeletions<AddressInfo, gtiersa>(tiers.Code, tiers.Addresses, x => string.IsNullOrEmpty(x.Number) ? null : Criteria.Equals("NUMADR_TI", x.Number));

        // Deletions ran just above, so a Delete and a Create for the same number in one patch end
        // with the created row; a Delete with an empty Number produces no criterion and deletes
        // nothing.
        IThirdAddressManager mngr = ManagerFactory.GetManager<IThirdAddressManager>();
        foreach (Patch<AddressInfo> patch in tiers.Addresses)
        {
            if (patch.Operation==PatchOperation.Create || patch.Operation==PatchOperation.Modify)
            {
                // The address is looked up by partner code and number; an empty number finds
                // nothing and leads to creation with an id from IdGen.
                gtiersa dataDb = await mngr.GetByCode(dal, new ThirdAddressPk { Code = tiers.Code, Number = patch.Data.Number }).GetObjectAsync();
                if (dataDb == null)
                {
                    dataDb = MapperFacade.Map<AddressInfo, gtiersa>(patch.Data);
                    dataDb.CODTIE_TI = tiers.Code;
                    if (string.IsNullOrEmpty(dataDb.NUMADR_TI))
                        dataDb.NUMADR_TI = IdGen.GetId();
                    await mngr.CreateAsync(dal, dataDb);
                }
                else
                {
                    // The existing address is mapped onto and then saved through the manager.
                    dataDb = MapperFacade.Map<AddressInfo, gtiersa>(patch.Data, new UpdateMappingContext<gtiersa>(dataDb));
                    await mngr.UpdateAsync(dal, dataDb);
                }
            }
        }
    }

    private async Task ApplyPatchesContacts(ThirdPatch tiers)
    {
        // Import des patches basés sur le numéro
        await HandleDeletions<ContactInfo, gtiersc>(tiers.Code, tiers.Contacts, x => string.IsNullOrEmpty(x.Number) ? null : Criteria.Equals("NUMCNT_TI", x.Number));

        // Same sequence as addresses: deletions first, then create or update per contact, keyed on
        // partner code and contact number.
        IThirdContactManager mngr = ManagerFactory.GetManager<IThirdContactManager>();
        foreach (Patch<ContactInfo> patch in tiers.Contacts)
        {
            if (patch.Operation == PatchOperation.Create || patch.Operation == PatchOperation.Modify)
            {
                gtiersc objDb = mngr.GetByCode(dal, new ThirdContactPk { Code = tiers.Code, Number = patch.Data.Number });
                if (objDb == null)
                {
                    objDb = MapperFacade.Map<ContactInfo, gtiersc>(patch.Data);
                    objDb.CODTIE_TI = tiers.Code;
                    // A new contact sent without a number gets an id from IdGen, so sending the
                    // same numberless contact twice creates two rows.
                    if (string.IsNullOrEmpty(objDb.NUMCNT_TI))
                        objDb.NUMCNT_TI = IdGen.GetId();
                    await mngr.CreateAsync(dal, objDb);
                }
                else
                {
                    // As for addresses, an existing contact is mapped onto and saved through
                    // the manager.
                    MapperFacade.Map<ContactInfo, gtiersc>(patch.Data, new UpdateMappingContext<gtiersc>(objDb));
                    await mngr.UpdateAsync(dal, objDb);
                }
            }
        }
    }

    private async Task ApplyPatchesRelations(ThirdPatch tiers)
    {
        // An empty Type or Company becomes "different from empty", i.e. any value. Example: Delete
        // {Type = "", Company = "S1"} removes every link of this partner with company S1, whatever
        // its type.
        await HandleDeletions<ThirdLinkInfo, gtiersl>(tiers.Code, tiers.Relations,
            x => Criteria.And(
                string.IsNullOrEmpty(x.Type) ? (IQueryCriterion)Criteria.Different(gtiersl.Property.TYPTIE_TL, "") : (IQueryCriterion)Criteria.Equals(gtiersl.Property.TYPTIE_TL, x.Type),
                string.IsNullOrEmpty(x.Company) ? (IQueryCriterion)Criteria.Different(gtiersl.Property.SOCIET_TL, "") : (IQueryCriterion)Criteria.Equals(gtiersl.Property.SOCIET_TL, x.Company)
                ));

        IThirdLinkManager mngr = ManagerFactory.GetManager<IThirdLinkManager>();
        // Existing links are loaded once, after the deletions above, and AddLinks appends what it
        // creates, so a link repeated across patches is only written once.
        FindOptions options = new();
        options.AddCriterion(Criteria.Equals(gtiersl.Property.CODTIE_TI, tiers.Code));
        var links = await mngr.GetAllAsync(dal, options);
        foreach (Patch<ThirdLinkInfo> patch in tiers.Relations)
        {
            if (patch.Operation == PatchOperation.Create || patch.Operation == PatchOperation.Modify)
            {
                // Create and Modify are handled alike: links are only added, never changed, and
                // pairs that already exist are skipped.
                IList<gtiersl> newLinks = await CreateLinks(tiers.Code, patch);
                await AddLinks(mngr, links, newLinks);
            }
        }
    }

    private async Task ApplyPatchesDonnees(ThirdPatch tiers)
    {
        // The handler must be initialized before GetAuthorizedData can answer.
        ConfigurableDataHandler cdHandler = new(dal);
        await cdHandler.Initialize();
        // Reads the types of the links stored for this partner, including those just written by
        // the relation and default-link steps.
        var types = await ManagerFactory.GetManager<IThirdLinkManager>().GetTypes(dal, tiers.Code);
        var authorizedData = await cdHandler.GetAuthorizedData(types, LoginValidation.GetCurrentUserCode());
        // When the current user may access no data at all, every configurable-data patch is
        // ignored, creations included.
        if (authorizedData.Count == 0)
            return;

        // Iterates over a copy because the loop appends Delete patches to the list it reads.
        foreach (var patch in tiers.ConfigurableData.ToList())
        {
            if (patch.Operation == PatchOperation.DeleteAll)
            {
                // DeleteAll is expanded into one Delete per data code the user may access, so data
                // the user cannot see is kept rather than wiped.
                foreach (var d in authorizedData)
                    tiers.ConfigurableData.Add(new Patch<ThirdDataInfo>
                    {
                        Operation = PatchOperation.Delete,
                        Data = new ThirdDataInfo
                        {
                            DataCode = d.CODDON_DP,
                        }
                    });
            }
        }
        // DeleteAll patches are dropped so HandleDeletions takes its per-code branch instead of
        // deleting every configurable-data row of the partner.
        tiers.ConfigurableData = tiers.ConfigurableData.Where(x => x.Operation != PatchOperation.DeleteAll).ToList();

        // Import des patches basés sur le code de la donnée
        await HandleDeletions<ThirdDataInfo, gtiersd>(tiers.Code, tiers.ConfigurableData, x => string.IsNullOrEmpty(x.DataCode) ? null : Criteria.Equals("CODDON_DP", x.DataCode));

        // After deletions, each Create or Modify patch updates the row with the same partner code
        // and data code, or creates it when none exists.
        IThirdDataManager mngr = ManagerFactory.GetManager<IThirdDataManager>();
        foreach (Patch<ThirdDataInfo> patch in tiers.ConfigurableData)
        {
            if (patch.Operation == PatchOperation.Create || patch.Operation == PatchOperation.Modify)
            {
                gtiersd objDb = (gtiersd)mngr.GetByCode(dal, new ThirdDataPk { Code = tiers.Code, DataCode = patch.Data.DataCode });
                if (objDb == null)
                {
                    objDb = MapperFacade.Map<ThirdDataInfo, gtiersd>(patch.Data);
                    objDb.CODTIE_TI = tiers.Code;
                    await mngr.CreateAsync(dal, objDb);
                }
                else
                {
                    MapperFacade.Map<ThirdDataInfo, gtiersd>(patch.Data, new UpdateMappingContext<gtiersd>(objDb));
                    await mngr.UpdateAsync(dal, objDb);
                }
            }
        }
    }

    /// <summary>
    /// A link counts as existing when an entry in existing has the same company and the same type,
    /// compared with string Equals.
    /// </summary>
    private async Task AddLinks(IThirdLinkManager manager, IList<gtiersl> existing, IList<gtiersl> links)
    {
        foreach (gtiersl newLink in links)
            if (existing.FirstOrDefault(x => x.SOCIET_TL.Equals(newLink.SOCIET_TL) && x.TYPTIE_TL.Equals(newLink.TYPTIE_TL)) == null)
            {
                await manager.CreateAsync(dal, newLink);
                // The new link is added to existing so a duplicate later in the same batch is
                // skipped.
                existing.Add(newLink);
            }
    }

    /// <summary>
    /// An empty Company or Type stands for every code in the company or partner-type table, and the
    /// result is their cross product. Example: empty Company with 2 companies and Type "C" gives 2
    /// links; both empty with 2 companies and 3 types gives 6.
    /// </summary>
    private async Task<IList<gtiersl>> CreateLinks(string code, Patch<ThirdLinkInfo> patch)
    {
        IList<string> companies = [];
        if (string.IsNullOrEmpty(patch.Data.Company))
            foreach (gtabfic data in await ManagerFactory.GetManager<ICompanyManager>().GetAllAsync(dal))
                companies.Add(data.CODDON_GT);
        else
            companies.Add(patch.Data.Company);

        IList<string> types = [];
        if (string.IsNullOrEmpty(patch.Data.Type))
            foreach (gtabfic data in await ManagerFactory.GetManager<IThirdTypeManager>().GetAllAsync(dal))
                types.Add(data.CODDON_GT);
        else
            types.Add(patch.Data.Type);

        IList<gtiersl> links = [];
        foreach (string company in companies)
            foreach (string type in types)
            {
                gtiersl link = new()
                {
                    CODTIE_TI = code,
                    SOCIET_TL = company,
                    TYPTIE_TL = type
                };
                links.Add(link);
            }

        return links;
    }

    /// <summary>
    /// Shared deletion step for child tables: critFunc turns a Delete patch's data into a row
    /// criterion, or null when the data does not identify a row.
    /// </summary>
    private async Task HandleDeletions<InfoType, DataType>(string codeTiers, IList<Patch<InfoType>> patches, Expression<Func<InfoType, IQueryCriterion>> critFunc)
        where InfoType : class
        where DataType : class
    {
        IManager<DataType, uint> mngr = ManagerFactory.GetManager<IManager<DataType, uint>>();

        // Any DeleteAll removes every row of the table for this partner, and the individual Delete
        // patches of the same list are then ignored.
        if (WithDeleteAllPatch<InfoType>(patches))
        {
            FindOptions options = new();
            options.AddCriterion(Criteria.Equals("CODTIE_TI", codeTiers));
            await mngr.DeleteAllAsync(dal, options);
        }
        else
        {
            IList<IQueryCriterion> lstCrit = new List<IQueryCriterion>();
            Func<InfoType, IQueryCriterion> crit = critFunc.Compile();
            foreach (var p in patches)
                if (p.Operation == PatchOperation.Delete)
                {
                    // A null criterion, such as one for an empty number, is skipped instead of
                    // widening the deletion.
                    IQueryCriterion criterion = crit.Invoke(p.Data);
                    if (criterion != null)
                        lstCrit.Add(criterion);
                }
            // Example: Delete patches for numbers A and B give CODTIE_TI = code AND (A-criterion
            // OR B-criterion); a single Delete is used without the Or, and with none no delete
            // call is made.
            if (lstCrit.Count > 0)
            {
                FindOptions options = new();
                options.AddCriterion(
                    Criteria.And(Criteria.Equals("CODTIE_TI", codeTiers), lstCrit.Count == 1 ? lstCrit[0] : Criteria.Or(lstCrit))
                    );
                await mngr.DeleteAllAsync(dal, options);
            }
        }
    }

    /// <summary>
    /// Reports whether the list holds at least one DeleteAll; a null list counts as none.
    /// </summary>
    private bool WithDeleteAllPatch<T>(IList<Patch<T>> patches)
        where T : class
    {
        if (patches == null)
            return false;

        foreach (Patch<T> patch in patches)
            if (patch.Operation == PatchOperation.DeleteAll)
                return true;

        return false;
    }

    /// <summary>
    /// Adds the company and type links configured for the partner's category, depending on whether
    /// the partner was just created or updated.
    /// </summary>
    private async Task ApplyDefaultThirdLink(ThirdPatch tiers, ExportMode mode)
    {
        ICategoryParameterManager catParamMngr = ManagerFactory.GetManager<ICategoryParameterManager>();
        // For an existing partner CheckDataTiers lets ThirdData be null; there is then no
        // category to read and no default link is added.
        if (tiers.ThirdData == null)
            return;
        var category = await ManagerFactory.GetManager<IThirdCategoryManager>().GetByCode(dal, new ThirdCategoryPk() { Code = tiers.ThirdData.Category }).GetObjectAsync();
        // Nothing happens unless the category exists and its CHTXT1_GT is filled. On creation any
        // filled value applies; on modification only "IMP" does.
        if (category != null && !string.IsNullOrEmpty(category.CHTXT1_GT))
        {
            if (mode == ExportMode.Creation || (mode == ExportMode.Modification && category.CHTXT1_GT == "IMP"))
            {
                IThirdLinkManager mngrThirdLink = ManagerFactory.GetManager<IThirdLinkManager>();
                FindOptions fopt = new();
                fopt.AddCriterion(Criteria.Equals(gtiersl.Property.CODTIE_TI, tiers.Code));

                // On modification all links of the partner are removed first, including those just
                // written from relation patches, and rebuilt from the category.
                if (mode == ExportMode.Modification)
                    await mngrThirdLink.DeleteAllAsync(dal, fopt);

                // Loaded after the optional deletion, so on modification it is empty, and on
                // creation it holds the relation-patch links so they are not duplicated.
                IList<gtiersl> existing = await mngrThirdLink.GetAllAsync(dal, fopt);
                IList<gtiersl> toAdd = [];
                // Each category parameter row yields one link with its company and type; AddLinks
                // drops pairs already present.
                var catp = await catParamMngr.GetListParCat(dal, tiers.ThirdData.Category);
                foreach (var cat in catp)
                {
                    gtiersl link = new()
                    {
                        CODTIE_TI = tiers.Code,
                        SOCIET_TL = cat.SOCIET_TL,
                        TYPTIE_TL = cat.TYPTIE_TI
                    };
                    toAdd.Add(link);
                }
                await AddLinks(mngrThirdLink, existing, toAdd);
            }
        }
    }

    /// <summary>
    /// Contrôle des données d'un patch
    /// </summary>
    private abstract class PatchChecker<T>
        where T : class
    {
        /// <summary>
        /// The dal of the integrator that created the checker, so checks read through the same data
        /// access.
        /// </summary>
        protected ILanteNiaDal dal;

        /// <summary>
        /// Implementations add failures to vr rather than throwing, so CheckPatches can report all
        /// patches of a list at once.
        /// </summary>
        internal abstract Task Check(Patch<T> p, ValidationResult vr);

        public PatchChecker(ILanteNiaDal dal)
        {
            this.dal = dal;
        }
    }

    private class AdressePatchChecker : PatchChecker<AddressInfo>
    {
        public AdressePatchChecker(ILanteNiaDal dal) : base(dal)
        {
        }

        internal override async Task Check(Patch<AddressInfo> p, ValidationResult vr)
        {
            DataCheck dck = new(dal, vr);
            // The address type is checked on every patch, even when empty, while the country is
            // checked only when filled.
            dck.Check<gtabfic>(ManagerFactory.GetManager<IAddressTypeManager>(),
                               "type d'adresse",
                               new AddressTypePk { Code = p.Data.AddressType });

            if (!string.IsNullOrEmpty(p.Data.Country))
                dck.Check<gpays>(ManagerFactory.GetManager<ICountryManager>(),
                                 "pays",
                                 new CountryPk { Code = p.Data.Country });
        }
    }

    private class ContactPatchChecker : PatchChecker<ContactInfo>
    {
        public ContactPatchChecker(ILanteNiaDal dal) : base(dal)
        {
        }

        internal override async Task Check(Patch<ContactInfo> p, ValidationResult vr)
        {
            DataCheck dck = new(dal, vr);
            // Title, function and service are all optional and each is checked against its own
            // table only when filled.
            if (!string.IsNullOrEmpty(p.Data.Title))
                dck.Check<gtabfic>(ManagerFactory.GetManager<ITitleManager>(),
                                   "civilité",
                                   new TitlePk { Code = p.Data.Title });

            if (!string.IsNullOrEmpty(p.Data.Function))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IFunctionManager>(),
                                   "fonction",
                                   new FunctionPk { Code = p.Data.Function });

            if (!string.IsNullOrEmpty(p.Data.Service))
                dck.Check<gtabfic>(ManagerFactory.GetManager<IServiceManager>(),
                                   "service",
                                   new ServicePk { Code = p.Data.Service });
        }
    }

    private class RelationPatchChecker : PatchChecker<ThirdLinkInfo>
    {
        public RelationPatchChecker(ILanteNiaDal dal) : base(dal)
        {
        }

        internal override async Task Check(Patch<ThirdLinkInfo> p, ValidationResult vr)
        {
            DataCheck dck = new(dal, vr);
            // Type and company are both checked on every patch, with no emptiness test as in the
            // other checkers.
            dck.Check<gtabfic>(ManagerFactory.GetManager<IThirdTypeManager>(),
                               "type de tiers",
                               new ThirdTypePk { Code = p.Data.Type });

            dck.Check<gtabfic>(ManagerFactory.GetManager<ICompanyManager>(),
                               "société",
                               new CompanyPk { Code = p.Data.Company });
        }
    }

    private class DonneesParametrablesPatchChecker : PatchChecker<ThirdDataInfo>
    {
        /// <summary>
        /// Created on the first Check and reused for later patches, since CheckPatches uses one
        /// checker instance for the whole list.
        /// </summary>
        ConfigurableDataHandler handler;

        public DonneesParametrablesPatchChecker(ILanteNiaDal dal) : base(dal)
        {
        }

        internal override async Task Check(Patch<ThirdDataInfo> p, ValidationResult vr)
        {
            if (handler == null)
            {
                handler = new ConfigurableDataHandler(dal);
                await handler.Initialize();
            }

            DataCheck dck = new(dal, vr);
            // The data code must exist in the configurable-data table.
            dck.Check<gdonpar>(ManagerFactory.GetManager<IConfigurableDataManager>(),
                               "type de donnée",
                               new ConfigurableDataPk { Code = p.Data.DataCode });

            // Also fails when the current user may not access the data code, with the code itself
            // attached to the failure.
            if (!await handler.IsDataAvailable(p.Data.DataCode, null, LoginValidation.GetCurrentUserCode()))
                vr.AddFailure(new ValidationFailure("CodeDonnee", p.Data.DataCode, "La donnée n'est pas accessible pour l'utilisateur"));
        }
    }
}
