/*
 * Produces the batch follow-up sheet for one grape batch, identified by year, center and batch
 * number, as an in-memory document. GetDocument collects the data through PrepareDocumentData,
 * picks a report name and has the base worker render the bytes. PrepareDocumentData reads the
 * batch and its lookup labels, then fills the row list: LoadPalettes adds one row per assigned
 * palette, and a single extra row may be added for the weighings. It then works out the totals and
 * the main recipient. LoadPalettes writes into the same BatchEditionData instance, so its Palettes
 * list must exist before the call.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Editing.DocumentGenerator;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Base.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock;

/// <summary>
/// Uses the data access object held by the base worker for every manager call, and the base
/// worker's GetDocumentBytes for rendering.
/// </summary>
public class BatchEditionHelper : AbstractDocumentGeneratorApiWorker
{
    public const string DefaultReportName = "ficheSuiviLot";

    /// <summary>
    /// The three quality criterion codes are matched exactly against CODCRQ_CQ when the palette
    /// rows are filled.
    /// </summary>
    private const string GreyRotQualityCriterion = "PG";

    private const string AcidRotQualityCriterion = "PA";

    private const string OidiumQualityCriterion = "OIDIU";

    public BatchEditionHelper(IDalApports dal)
        : base(dal)
    {
    }

    public async Task<MemoryStream> GetDocument(string year, string center, string batchNumber)
    {
        // PrepareDocumentData throws when the batch is missing, so the null check below is a
        // second guard on the returned model.
        BatchEditionModel documentData = await PrepareDocumentData(year, center, batchNumber).ConfigureAwait(continueOnCapturedContext: false);
        if (documentData == null)
        {
            throw new Id.Common.Exceptions.Data.DataNotFoundException("No data document for specified informations");
        }
        // Holds the same value as DefaultReportName; a batch-specific name overrides it only when
        // one is found below.
        string reportName = "ficheSuiviLot";
        ApportsCustomDataHandler apportsCustomDataHandler = new ApportsCustomDataHandler(dal.Dal);
        // A per-batch report name is looked up only when at least one parameter of the Lots custom
        // data definition has Rules.Parameter1 equal to "1".
        if ((await apportsCustomDataHandler.GetCustomDataDefinition(ApportsCustomDataKind.Lots).ConfigureAwait(continueOnCapturedContext: false))!.Parameters.FirstOrDefault((CustomDataParameter x) => x.Rules.Parameter1 == "1") != null)
        {
            pbplots batch = await ManagerFactory.GetManager<IGrapesBatchManager>()!.GetByCode(dal.Dal, new GrapeBatchPk
            {
                Year = year,
                Center = center,
                BatchNumber = batchNumber
            }).GetObjectAsync().ConfigureAwait(continueOnCapturedContext: false);
            // Uses the same custom data table and PART01_LO key as the sector lookup in
            // PrepareDocumentData, but reads CHTXT1_GT instead of the label.
            ptabfic batchCustomData = await ManagerFactory.GetManager<IGrapeBatchCustomDataManager>(1)!.GetByCode(dal.Dal, new GrapeBatchCustomDataPk(1)
            {
                Code = batch?.PART01_LO
            }).GetObjectAsync().ConfigureAwait(continueOnCapturedContext: false);
            string customReportName = batchCustomData?.CHTXT1_GT;
            // If the batch or its custom data row is missing, or the text is empty, the default
            // report name is kept.
            if (!string.IsNullOrEmpty(customReportName))
            {
                reportName = customReportName;
            }
        }
        byte[] bytes = await GetDocumentBytes(reportName, documentData).ConfigureAwait(continueOnCapturedContext: false);
        return new MemoryStream(bytes);
    }

    private async Task<BatchEditionModel> PrepareDocumentData(string year, string center, string batchNumber)
    {
        pbplots batch = await ManagerFactory.GetManager<IGrapesBatchManager>()!.GetByCode(base.dal.Dal, new GrapeBatchPk
        {
            Year = year,
            Center = center,
            BatchNumber = batchNumber
        }).GetObjectAsync().ConfigureAwait(continueOnCapturedContext: false);
        if (batch == null)
        {
            throw new Id.Common.Exceptions.Data.DataNotFoundException("No batch found for specified informations");
        }
        string currentUserCode = LoginValidation.GetCurrentUserCode();
        BatchEditionData batchEditionData = new BatchEditionData
        {
            Year = batch.ANNEEV_XX,
            Center = batch.CODCEN_CN,
            BatchNumber = batch.NUMLOT_LO,
            BatchCapacity = batch.CAPACI_LO,
            User = currentUserCode,
            Origin = batch.CODCOM_CO,
            Vineyard = batch.CODCOM_CO,
            GrapeVariety = batch.CODCEP_CE
        };
        // CreationDate stays unset when the batch has no date. The "/" in the format is the
        // current culture's date separator.
        if (batch.DATLOT_LO.HasValue)
        {
            DateOnly value = batch.DATLOT_LO.Value;
            batchEditionData.CreationDate = value.ToString("dd/MM/yyyy");
        }
        // A line number of zero or less means there is no dock line, and Dock is left unset.
        if (batch.NUMLIG_LQ > 0)
        {
            plquais dockLine = await ManagerFactory.GetManager<ICenterDockLineManager>()!.GetByCode(dal.Dal, new CenterDockLinePk
            {
                Center = batch.CODCEN_CN,
                Line = batch.NUMLIG_LQ
            }).GetObjectAsync().ConfigureAwait(continueOnCapturedContext: false);
            batchEditionData.Dock = dockLine?.NUMAFF_LQ;
        }
        pntqual qualityNotation = await ManagerFactory.GetManager<IQualityNotationManager>()!.GetByCode(base.dal.Dal, new QualityNotationPk
        {
            Code = batch.CODNOT_NQ
        }).GetObjectAsync().ConfigureAwait(continueOnCapturedContext: false);
        // For this and the lookups below, a missing row gives a null label rather than an error.
        batchEditionData.QualityNotation = qualityNotation?.LIBNOT_NQ;
        ptabfic sector = await ManagerFactory.GetManager<IGrapeBatchCustomDataManager>(1)!.GetByCode(dal.Dal, new GrapeBatchCustomDataPk(1)
        {
            Code = batch.PART01_LO
        }).GetObjectAsync().ConfigureAwait(continueOnCapturedContext: false);
        batchEditionData.Sector = sector?.LIBRED_GT;
        pregcru vineyardGrouping = await ManagerFactory.GetManager<IVineyardGroupingManager>()!.GetByCode(dal.Dal, new VineyardGroupingPk
        {
            Code = batch.CODRGC_RC
        }).GetObjectAsync().ConfigureAwait(continueOnCapturedContext: false);
        batchEditionData.Family = vineyardGrouping?.LIBRED_RC;
        FindOptions paletteOptions = new FindOptions();
        paletteOptions.AddCriterion(Criteria.Equals(PpallotFields.ANNEEV_XX, year));
        paletteOptions.AddCriterion(Criteria.Equals(PpallotFields.CNTPES_XX, center));
        paletteOptions.AddCriterion(Criteria.Equals(PpallotFields.NUMLOT_LO, batchNumber));
        // The ordering matters in LoadPalettes: when one palette has several assignments to this
        // batch, the first one in this order supplies its quantity.
        paletteOptions.AddToOrderBy(PpallotFields.INSTAN_PL, PpallotFields.NUMENR_XX);
        IList<ppallot> paletteAssignments = await ManagerFactory.GetManager<IPaletteBatchAssignmentManager>()!.GetAllAsync(base.dal.Dal, paletteOptions).ConfigureAwait(continueOnCapturedContext: false);
        // Created here because LoadPalettes appends to it and returns early on an empty list, and
        // the weighing row is added afterwards either way.
        batchEditionData.Palettes = new List<BatchEditionPaletteModel>();
        await LoadPalettes(batchEditionData, paletteAssignments).ConfigureAwait(continueOnCapturedContext: false);
        IDictionary<string, decimal> weighingsForDockProfile = await ManagerFactory.GetManager<IWeighingVentilationManager>()!.GetWeighingsForDockProfile(base.dal.Dal, year, center, new List<string> { batchNumber }).ConfigureAwait(continueOnCapturedContext: false);
        double weighingsWeight = 0.0;
        // Each value is rounded to a whole number before it is added, using round-half-to-even.
        // For example, 120.5 and 80.4 give 120 + 80 = 200.
        foreach (KeyValuePair<string, decimal> item in weighingsForDockProfile)
        {
            weighingsWeight += Math.Round((double)item.Value);
        }
        // The weighing row appears only when the rounded total is positive. It has no grape
        // variety, vineyard, crates or quality values.
        if (weighingsWeight > 0.0)
        {
            batchEditionData.Palettes.Add(new BatchEditionPaletteModel
            {
                Palette = "Pesées calreRex",
                Weight = weighingsWeight,
                DisplayedWeight = weighingsWeight.ToString()
            });
        }
        // The total includes the weighing row. For example, with a capacity of 5000 and palette
        // rows of 3000 and 1200, the remaining weight is 800; it goes negative when the batch is
        // overfilled.
        batchEditionData.TotalWeight = batchEditionData.Palettes?.Sum((BatchEditionPaletteModel x) => x.Weight) ?? 0.0;
        batchEditionData.RemainingWeight = batchEditionData.BatchCapacity - batchEditionData.TotalWeight;
        IGrapesBatchRecipientManager grapesBatchRecipientManager = ManagerFactory.GetManager<IGrapesBatchRecipientManager>();
        FindOptions findOptions = new FindOptions();
        findOptions.AddCriterion(Criteria.Equals(PbplotdFields.ANNEEV_XX, year));
        findOptions.AddCriterion(Criteria.Equals(PbplotdFields.CODCEN_CN, center));
        findOptions.AddCriterion(Criteria.Equals(PbplotdFields.NUMLOT_LO, batchNumber));
        // The recipient with the largest QTEPRE_XX is kept. Because OrderByDescending is stable,
        // ties go to the first row returned.
        pbplotd result = (await grapesBatchRecipientManager!.GetAllAsync(dal.Dal, findOptions).ConfigureAwait(continueOnCapturedContext: false)).OrderByDescending((pbplotd x) => x.QTEPRE_XX).FirstOrDefault();
        if (result != null)
        {
            IRecipientManager recipientManager = ManagerFactory.GetManager<IRecipientManager>();
            ThirdPk recipientPk = new ThirdPk { Code = result.DESTIN_XX };
            // Unlike the other lookups, this one reads synchronously. A missing third party leaves
            // Recipient null.
            batchEditionData.Recipient = recipientManager.GetByCode(base.dal.Dal, recipientPk).GetObject()?.NOMRED_TI;
        }
        // The model always carries exactly one data entry.
        return new BatchEditionModel
        {
            Data = { batchEditionData }
        };
    }

    private async Task LoadPalettes(BatchEditionData data, IList<ppallot> palettes)
    {
        // When there are no assignments, no rows are added and HarvestDate stays unset.
        if (palettes == null || palettes.Count == 0)
        {
            return;
        }
        FindOptions paletteOptions = new FindOptions();
        // The palettes are fetched in one query by identifier. Their order, not the assignment
        // order, sets the row order.
        paletteOptions.AddCriterion(Criteria.In(PmcupalFields.IDTPAL_MP, palettes.Select((ppallot x) => x.IDTPAL_MP)));
        IList<pmcupal> paletteEntities = await ManagerFactory.GetManager<IPaletteManager>()!.GetAllAsync(base.dal.Dal, paletteOptions).ConfigureAwait(continueOnCapturedContext: false);
        IList<FullPaletteInfo> fullPaletteInfos = MapperFacade.MapList<pmcupal, FullPaletteInfo>(paletteEntities);
        // Fills Weighing on each mapped palette, and the crate and weight figures below read it.
        await new PaletteWeighingWorker(dal).PopulateWithWeighings(data.Year, fullPaletteInfos).ConfigureAwait(continueOnCapturedContext: false);
        foreach (FullPaletteInfo palette in fullPaletteInfos)
        {
            ppallot pPallot = palettes.FirstOrDefault((ppallot x) => x.IDTPAL_MP == palette.Identifier);
            pmcupal pMcUpal = paletteEntities.FirstOrDefault((pmcupal x) => x.IDTPAL_MP == palette.Identifier);
            // The assigned quantity can be only part of the palette's net weight.
            decimal quantity = (decimal)pPallot.QTEPAL_PL;
            // Crates are prorated by weight share and rounded half-to-even. For example, 40 crates
            // with a net weight of 1000 and a quantity of 250 give 10.
            int crates = (int)Math.Round((decimal)palette.Weighing.Weighing.CratesCount * (quantity / palette.Weighing.Weighing.NetWeight));
            // Both display strings truncate to whole numbers and show a "part/whole" form only for
            // a partial assignment, for example "250/1000" and "10/40"; a full assignment shows
            // just "1000" and "40".
            BatchEditionPaletteModel batchEditionPalet = new BatchEditionPaletteModel
            {
                Palette = palette.ExternalCode,
                GrapeVariety = palette.GrapeVariety,
                Vineyard = palette.Town,
                Weight = (double)quantity,
                DisplayedWeight = ((quantity == palette.Weighing.Weighing.NetWeight) ? $"{(int)quantity}" : $"{(int)quantity}/{(int)palette.Weighing.Weighing.NetWeight}"),
                Crate = ((crates == palette.Weighing.Weighing.CratesCount) ? $"{crates}" : $"{crates}/{palette.Weighing.Weighing.CratesCount}"),
                Origin = pMcUpal.CODCOM_CO
            };
            // Criteria are read per palette year and identifier. A criterion code with no match
            // leaves that value null.
            PaletteCriteria activeCriteria = await ManagerFactory.GetManager<IPaletteCriteriaHeaderManager>()!.GetActiveCriteria(dal.Dal, palette.Year, palette.Identifier).ConfigureAwait(continueOnCapturedContext: false);
            if (activeCriteria != null && activeCriteria.Criteria != null)
            {
                batchEditionPalet.GreyRot = activeCriteria.Criteria.FirstOrDefault((pmcucrq x) => x.CODCRQ_CQ == GreyRotQualityCriterion)?.VALEUR_MC;
                batchEditionPalet.AcidRot = activeCriteria.Criteria.FirstOrDefault((pmcucrq x) => x.CODCRQ_CQ == AcidRotQualityCriterion)?.VALEUR_MC;
                batchEditionPalet.Oidium = activeCriteria.Criteria.FirstOrDefault((pmcucrq x) => x.CODCRQ_CQ == OidiumQualityCriterion)?.VALEUR_MC;
            }
            data.Palettes.Add(batchEditionPalet);
        }
        // The earliest harvest date among the palettes that have one; it is null when none of them
        // has a date.
        data.HarvestDate = fullPaletteInfos.Where((FullPaletteInfo x) => x.HarvestDate.HasValue).OrderBy((FullPaletteInfo x) => x.HarvestDate).FirstOrDefault()?.HarvestDate?.ToString("dd/MM/yyyy");
    }
}
