/*
 * Imports and removes grape marc records in batches through an importer chosen by Mode, optionally
 * rewriting incoming codes through correspondence tables first. CreateOrUpdate and Remove each
 * build one importer per call, then walk the batch in order, translating or completing each item
 * before handing it over. DoSubmit and DoDelete store Mode and TranslateCodes on the instance and
 * then run those. PopulateWithSplitTypes separately attaches split type records to splittings
 * using a single query.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Info.Business.Interface;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Manager.Third;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Mapping;

namespace Id.Cuverie.Info.Business.Marc;

public class MarcHandler
{
    /// <summary>
    /// Its Dal is passed to the translation helper, the third lookup and the split type query.
    /// </summary>
    private IDalCuverie dal;

    TranslationHelper translation;

    /// <summary>
    /// Type d'ajout des marcs de raisin
    /// </summary>
    public ModeImportMarc Mode { get; set; }

    /// <summary>
    /// Indique si le traducteur des codes doit être utilisé
    /// </summary>
    public bool TranslateCodes { get; set; }

    /// <summary>
    /// TranslateCodes starts false, so codes pass unchanged unless a caller turns it on; Mode is
    /// not set here and must be set before an importer is built.
    /// </summary>
    public MarcHandler(IDalCuverie dal)
	{
        this.dal = dal;
        TranslateCodes = false;
        translation = new TranslationHelper(dal.Dal);
    }

    /// <summary>
    /// Items are completed and imported one at a time, each awaited before the next; if one throws,
    /// later items are not processed and earlier imports are not undone here.
    /// </summary>
    public async Task CreateOrUpdate(IList<MarcInfo> marc)
    {
        var importer = await CreateImporter();
        foreach (var m in marc)
        {
            await CompleteData(m);
            await importer.Import(m);
        }
    }

    private async Task CompleteData(MarcInfo marc)
    {
        // Translation runs before the site fallback, so the third lookup below uses the translated
        // press code.
        if (TranslateCodes)
            await Translate(marc);
        if (string.IsNullOrEmpty(marc.Site))
        {
            // With no site given, the site is taken from the third whose code equals the press
            // code; if no third is found, Site becomes null.
            var localdal = ManagerFactory.GetManager<IThirdManager>();
            tiers? tiers = await localdal.GetByCode(dal.Dal, new ThirdPk { Code = marc.Identifier.Press }).GetObjectAsync();
            marc.Site = tiers?.CODSIT_SE;
        }
    }

    private async Task Translate(MarcInfo marc)
    {
        // Each code is replaced by what GetCorrespC returns for the IMPORT_FIC context and the
        // table named for that kind of code.
        marc.Identifier.Press = await translation.GetCorrespC("IMPORT_FIC", "TIERS", marc.Identifier.Press);
        marc.Vineyard = await translation.GetCorrespC("IMPORT_FIC", "CRU", marc.Vineyard);
        marc.GrapeVariety = await translation.GetCorrespC("IMPORT_FIC", "CEPAGE", marc.GrapeVariety);
        marc.Claim = await translation.GetCorrespC("IMPORT_FIC", "REVEND", marc.Claim);
        marc.Site = await translation.GetCorrespC("IMPORT_FIC", "SITE", marc.Site);
        marc.Company = await translation.GetCorrespC("IMPORT_FIC", "SOCIETE", marc.Company);
        marc.Fraction = await translation.GetCorrespC("IMPORT_FIC", "FRACTION", marc.Fraction);
        foreach (var det in marc.Details)
        {
            det.Origin = await translation.GetCorrespC("IMPORT_FIC", "ORIGINE", det.Origin);
            det.Ranking = await translation.GetCorrespC("IMPORT_FIC", "APPELL", det.Ranking);
            det.SplitType = await translation.GetCorrespC("IMPORT_FIC", "FRACTYP", det.SplitType);
        }
        // For quality criteria, the criterion code itself is used as the translation table, so
        // each criterion can have its own value mapping. A batch may come without criteria.
        foreach(var crit in marc.QualityCriteria ?? new List<MarcQualityCriteriaInfo>())
        {
            crit.Value = await translation.GetCorrespC("IMPORT_FIC", crit.Criterion, crit.Value);
        }
    }

    /// <summary>
    /// Identifiers to remove carry only the press code to translate.
    /// </summary>
    private async Task Translate(MarcIdentifierInfo mid)
    {
        mid.Press = await translation.GetCorrespC("IMPORT_FIC", "TIERS", mid.Press);
    }

    public async Task Remove(IList<MarcIdentifierInfo> identifiers)
    {
        var importer = await CreateImporter();
        foreach (var mid in identifiers)
        {
            if (TranslateCodes)
                await Translate(mid);
            await importer.Remove(mid);
        }
    }

    /// <summary>
    /// One importer serves the whole batch. The weighing-call importer must be initialized before
    /// use, the Belon importer is used as built, and any other mode raises ArgumentException before
    /// any item is touched.
    /// </summary>
    private async Task<IMarcImporter> CreateImporter()
    {
        IMarcImporter? importer = null;
        switch (Mode)
        {
            case ModeImportMarc.ImportWeighingCall:
                WeighingCallImporter wcImporter = new (dal);
                await wcImporter.Initialize();
                importer = wcImporter;
                break;
            case ModeImportMarc.ImportBelon:
                importer = new BelonImporter(dal);
                break;
            default:
                throw new ArgumentException($"Unknown mode {Mode.ToString()}");
        }
        return importer;
    }

    /// <summary>
    /// The settings stay on the instance and also apply to later direct calls to CreateOrUpdate or
    /// Remove.
    /// </summary>
    public async Task DoSubmit(IList<MarcInfo> marc, ModeImportMarc mode, bool translateCode)
    {
        this.Mode = mode;
        this.TranslateCodes = translateCode;
        await this.CreateOrUpdate(marc);
    }

    public async Task DoDelete(IList<MarcIdentifierInfo> identifiers, ModeImportMarc mode, bool translateCode)
    {
        this.TranslateCodes = translateCode;
        this.Mode = mode;
        await this.Remove(identifiers);
    }

    /// <summary>
    /// Codes from all splittings go into a set first, so one IN query loads each distinct split
    /// type once. With no codes, the method returns and leaves every Types list untouched.
    /// </summary>
    public async Task PopulateWithSplitTypes(IEnumerable<SplittingInfo> splittings)
    {
        HashSet<string> allCodes = new();
        foreach (var mk in splittings)
        {
            foreach (var cnt in mk.CompositionTypesFractionnement)
                allCodes.Add(cnt.SplitType);
        }
        if (allCodes == null || allCodes.Count == 0)
            return;
        var splitTypeManager = ManagerFactory.GetManager<ISplitTypeManager>();
        FindOptions options = new FindOptions();
        options.AddCriterion(Criteria.In("CODTFR_FT", allCodes));
        IList<SplitTypeInfo> allTypes = MapperFacade.MapList<fractyp, SplitTypeInfo>(await splitTypeManager.GetAllAsync(dal.Dal, options));
        foreach(var splitting in splittings)
        {
            // Types is rebuilt in the order of the composition entries: codes with no loaded type
            // are skipped and a repeated code is added again, so entries A, B, A with only A found
            // give [A, A].
            splitting.Types = new List<SplitTypeInfo>();
            foreach(var detail in splitting.CompositionTypesFractionnement)
            {
                var splitType = allTypes.Where(x => x.Code.Equals(detail.SplitType)).FirstOrDefault();
                if (splitType != null)
                    splitting.Types.Add(splitType);
            }
        }
    }

}
