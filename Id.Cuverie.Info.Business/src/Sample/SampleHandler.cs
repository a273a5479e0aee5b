/*
 * Reads, builds and writes wine analysis samples, which are kept either as sample headers with
 * numbered detail rows or as analysis values attached to a movement operation. The first character
 * of a sample number selects the store: GetAdvancedSample and GetAssociatedSample route on it and
 * call each other for linked samples, and CreateUpdateGenericSample routes imports the same way.
 * Batches, headers and details are looked up before being created, so repeated imports update
 * existing rows. Every call goes through the one data access object given to the constructor, with
 * managers obtained from ManagerFactory. Validation runs before tasting results and generic
 * samples are written, and a failure throws before anything is saved.
 */
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Manager.Tasting;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Center.PressCenter;
using Id.Cuverie.Info.Business.Interface;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Tasting;
using Id.Cuverie.Info.Business.Tools;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.Tasting;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Sample;

/// <summary>
/// Stateless apart from the data access object, so one instance can serve several calls in
/// sequence.
/// </summary>
public class SampleHandler
{
    /// <summary>
    /// Shared by every method; each manager call receives its Dal, and the parameter lookups use
    /// its Tenant.
    /// </summary>
    private readonly IDalCuverie dal;

    public SampleHandler(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Deletes the sample headers whose batch number is in the list, then their detail rows; a null
    /// or empty list does nothing.
    /// </summary>
    public async Task DeleteSampleForMovement(IList<string> nummvt)
    {
        if (nummvt != null && nummvt.Count > 0)
        {
            var manager = ManagerFactory.GetManager<ISampleHeaderManager>();
            var options = new FindOptions();
            options.AddCriterion(Criteria.In("NUMLOT_AL", nummvt));
            var samples = manager.GetAll(dal.Dal, options);
            // The header numbers are captured before the headers are deleted, because they are the
            // only key for finding the matching detail rows afterwards.
            var idents = samples.Select(x => x.NUMECH_AE).ToList();
            await manager.DeleteAllAsync(dal.Dal, samples);

            // When no header matched, the detail query is skipped rather than run with an empty In
            // list.
            if (idents.Count > 0)
            {
                var detailManager = ManagerFactory.GetManager<ISampleDetailManager>();
                var detailOptions = new FindOptions();
                detailOptions.AddCriterion(Criteria.In("NUMECH_AE", idents));
                await detailManager.DeleteAllAsync(dal.Dal, detailOptions);
            }
        }
    }

    /// <summary>
    /// Builds the detailed sample view. The result is a one-item list for a plain sample, one item
    /// per matching operation for a movement, an empty list, or null for an unknown plain sample.
    /// The sample number must not be empty, because its first character is read.
    /// </summary>
    public async Task<IList<AdvancedSampleInfo>> GetAdvancedSample(string sampleNumber, string? operationNumber = null, bool withAssociatedSamples = false)
    {
        // Si le sample commence par l'une de ces lettres, on cherche dans les mouvements associés
        if (!"BCTVR".Contains(sampleNumber[0]))
        {
            // Any first character outside that set, for example 'E', is treated as a plain sample
            // header number.
            var sampleManager = ManagerFactory.GetManager<ISampleHeaderManager>();
            var sample = (anaeche)sampleManager.GetByCode(dal.Dal, new SampleHeaderPk() { Identifier = sampleNumber });
            // A missing header gives null instead of an empty list, so callers that add the result
            // to a list must handle both.
            return sample == null ? null : [await CreateAdvancedSampleFromSample(sample)];
        }

        // On récupère les infos du mouvement associé au numéro d'échantillon
        var mouvementLoader = ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal);
        var options = new FindOptions();
        options.Where(Criteria.Equals(MvtentFields.NUMMVT_MV, sampleNumber));

        // All detail kinds are loaded because operations, their marc composition and their lines
        // are all read below. Only the first movement returned is used.
        var mouvements = await mouvementLoader.LoadMovements(options, MovementDetailsKind.All);
        var movement = mouvements.FirstOrDefault();
        if (movement != null)
        {
            // Si c'est un mouvement d'achat ou de recolte, on récupère les infos nécessaires
            if (movement.Operations?.Count > 0)
            {
                // Characters one to four give the year used to filter quality criteria; for
                // "C123400056" this is "1234".
                var documentYear = sampleNumber.Substring(1, 4);
                var thirdManager = ManagerFactory.GetManager<IThirdManager>();
                var vineyardGrapeManager = ManagerFactory.GetManager<IVineyardGrapeManager>();
                var vineyardFamilyManager = ManagerFactory.GetManager<IVineyardFamilyManager>();
                var cisternManager = ManagerFactory.GetManager<ICisternManager>();
                var marcQualityManager = ManagerFactory.GetManager<IMarcQualityCriteriaManager>();
                var cistern = (citerne)cisternManager.GetByCode(dal.Dal, new CisternPk() { Code = movement.Header.CODCIT_CI });

                // The house parameter is read once per movement and copied onto every result.
                var maison = (await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal.Dal, "MAI_SOLULA", "01"))?.VATEXT_PC;
                var operationHelper = new OperationHelper(dal);
                IList<AdvancedSampleInfo> results = new List<AdvancedSampleInfo>();

                // Operations with a volume of zero or less are skipped. A given operation number
                // limits the result to that single operation.
                var operations = movement.Operations!.Where(op => op.Operation.VOLUME_MO > 0 && (operationNumber == null || op.Operation.NUMOPE_MO.Equals(operationNumber)));
                foreach (var ope in operations)
                {
                    var result = new AdvancedSampleInfo();

                    // The sample group is the text parameter CODANA_AG of the operation code,
                    // under type "OXX".
                    var sampleGroup = await operationHelper.GetStringParameter(ope.Operation.CODOPE_OP, "OXX", "CODANA_AG");
                    // Numero de marc
                    IList<string> marcs = ope.Composition.Select(c => c.NOMARC_MC).ToList()!;
                    // All marc numbers of the composition are joined with single spaces, for
                    // example "12" and "15" give "12 15". The list itself is kept to filter
                    // quality criteria.
                    var numeroMarc = string.Join(" ", marcs);

                    // The last composition entry alone supplies the third party, grape, vintage,
                    // fraction and origin; an empty composition leaves those fields null or empty.
                    var dernierMarc = ope.Composition.LastOrDefault();
                    // Récupération des infos tiers
                    var infosTiers = dernierMarc != null ? await thirdManager.GetByCode(dal.Dal, new ThirdPk() { Code = dernierMarc.CODTIE_TI }).GetObjectAsync() : null;
                    // Récupération des infos cépage
                    var cepage = dernierMarc != null ? await vineyardGrapeManager.GetByCode(dal.Dal, new VineyardGrapePk() { Vineyard = dernierMarc.CODCRU_CR, GrapeVariety = dernierMarc.CODCEP_CE }).GetObjectAsync() : null;
                    var famille = cepage != null ? await vineyardFamilyManager.GetByCode(dal.Dal, new VineyardFamilyPk() { Code = cepage.CODFCR_FC }).GetObjectAsync() : null;
                    // The line read for tanks and products is the first of type "K" whose
                    // destination code is empty.
                    var ligne = ope.Lines?.FirstOrDefault(l => l.TYPDES_ML.Equals("K") && string.IsNullOrEmpty(l.CODDES_ML));

                    // Belon is the boolean "number starts with B" passed through
                    // MappingTools.BoolToString.
                    result.Belon = MappingTools.BoolToString(movement.Header.NUMMVT_MV.StartsWith("B"));
                    result.WineGrape = dernierMarc?.CODCEP_CE;
                    result.Cistern = movement.Header.CODCIT_CI;
                    result.Vintage = dernierMarc?.CODCRU_CR;
                    result.VineyardFamily = famille?.CODFCR_FC;
                    result.VineyardGrandFamily = famille?.CODGFC_GF;
                    // Pure vintage is true only when the grape's CRUPUR_CC starts with "O"; a
                    // missing grape or empty code gives false.
                    if (!string.IsNullOrEmpty(cepage?.CRUPUR_CC) && cepage?.CRUPUR_CC.Substring(0, 1) == "O")
                        result.PureVintage = true;
                    else
                        result.PureVintage = false;
                    result.DestinationTank = ligne?.CODDES_ML ?? string.Empty;
                    result.OriginTank = ligne?.CODORI_ML ?? string.Empty;
                    result.Fraction = dernierMarc?.CODTFR_FT ?? string.Empty;
                    result.SampleGroup = sampleGroup;
                    result.CisternNumber = cistern?.NUMCIT_CI;
                    result.SampleNumber = movement.Header.NUMMVT_MV;
                    result.MarcNumber = numeroMarc;
                    result.OriginGrape = dernierMarc?.CODORI_OG.Substring(0, 1);
                    // The number is split into a five character prefix and a five digit document:
                    // "C123400056" gives "C1234" and 56. int.Parse throws if those five characters
                    // are not digits.
                    result.SamplingPrefix = movement.Header.NUMMVT_MV.Substring(0, 5);
                    result.SamplingDocument = int.Parse(movement.Header.NUMMVT_MV.Substring(5, 5));
                    result.SamplingCompartment = ope.Operation.NUMOPE_MO;
                    result.PressTown = infosTiers?.NVILLE_TI;
                    result.PressCode = infosTiers?.CODTIE_TI;
                    result.PressName = infosTiers?.NOMTIE_TI;
                    result.WineryProduct = ligne?.PROORI_ML ?? string.Empty;
                    result.DestinationProduct = ligne?.PRODES_ML ?? string.Empty;
                    result.VolumeTaken = ope.Operation.VOLUME_MO;
                    result.HouseId = maison;

                    // The associated lookup calls GetAdvancedSample with its default of false, so
                    // linked samples are followed one level only.
                    if (withAssociatedSamples)
                    {
                        result.AssociatedSamples = await GetAssociatedSample(sampleNumber, result.SamplingCompartment);
                    }

                    // Quality criteria are fetched only when both a marc number and a press code
                    // are known, since both are part of the filter.
                    if (!string.IsNullOrEmpty(result.MarcNumber) && !string.IsNullOrEmpty(result.PressCode))
                    {
                        var options2 = new FindOptions();
                        options2.AddCriterion(Criteria.Equals(CritrmFields.ANNEEV_PL, documentYear));
                        options2.AddCriterion(Criteria.Equals(CritrmFields.CODTIE_TI, result.PressCode));
                        options2.AddCriterion(Criteria.In(CritrmFields.NOMARC_MC, marcs));
                        var quality = await marcQualityManager.GetAllAsync(dal.Dal, options2);
                        result.QualityCriteria = MapperFacade.MapList<critrm, MarcQualityCriteriaInfo>(quality);
                    }

                    results.Add(result);
                }
                return results;
            }
        }

        // Si on n'a pas de mouvements, on retourne une liste vide
        return Array.Empty<AdvancedSampleInfo>().ToList();
    }

    /// <summary>
    /// Follows the link between movements and plain samples in either direction and returns the
    /// detailed view of each linked record. Numbers starting with any letter other than 'C' or 'E'
    /// give an empty list.
    /// </summary>
    private async Task<IList<AdvancedSampleInfo>> GetAssociatedSample(string numMvt, string? numOpe = null)
    {
        var results = new List<AdvancedSampleInfo>();
        if (numMvt[0] == 'C')
        {
            // On récupère les infos du mouvement associé au numéro d'échantillon
            var tankManager = ManagerFactory.GetManager<IMovementTankManager>();
            var optionsTank = new FindOptions();
            // For a 'C' number, the movement tank rows of this movement, optionally narrowed to
            // one operation, that carry a non-empty sample number give the linked samples.
            optionsTank.AddCriterion(Criteria.Equals("NUMMVT_MV", numMvt));
            if (numOpe is not null)
            {
                optionsTank.AddCriterion(Criteria.Equals("NUMOPE_MO", numOpe));
            }
            optionsTank.AddCriterion(Criteria.Different("NUMECH_AE", string.Empty));

            // On a des couples numéros de mouvements / numéros d'opérations associés aux échantillons
            var mvts = await tankManager.GetAllAsync(dal.Dal, optionsTank);

            foreach (var mvt in mvts)
            {
                // Each linked sample number is expanded through GetAdvancedSample, which takes the
                // plain header path for numbers outside its letter set.
                results.AddRange(await GetAdvancedSample(mvt.NUMECH_AE));
            }
        }
        else if (numMvt[0] == 'E')
        {
            var tankManager = ManagerFactory.GetManager<IMovementTankManager>();
            var optionsSample = new FindOptions();
            // For an 'E' number, the direction is reversed: rows holding this sample number with a
            // non-empty movement number give the linked movements.
            optionsSample.AddCriterion(Criteria.Equals("NUMECH_AE", numMvt));
            optionsSample.AddCriterion(Criteria.IsNotNull("NUMMVT_MV"));
            optionsSample.AddCriterion(Criteria.Different("NUMMVT_MV", string.Empty));

            var mvts = await tankManager.GetAllAsync(dal.Dal, optionsSample);

            foreach (var mvt in mvts)
            {
                // Each movement number is expanded into one result per operation with a positive
                // volume.
                results.AddRange(await GetAdvancedSample(mvt.NUMMVT_MV));
            }
        }

        return results;
    }

    /// <summary>
    /// Builds the detailed view of a plain sample header and, when the origin tank has a
    /// composition at the sample's creation date and time, enriches it from that composition.
    /// </summary>
    private async Task<AdvancedSampleInfo> CreateAdvancedSampleFromSample(anaeche ech)
    {
        // Defaults describe a sample with no composition: compartment "00", Belon "N", and an
        // empty fraction. Prefix and document are split as in the movement path.
        var result = new AdvancedSampleInfo()
        {
            SampleGroup = ech.CODANA_AG,
            SamplingPrefix = ech.NUMECH_AE.Substring(0, 5),
            SamplingDocument = int.Parse(ech.NUMECH_AE.Substring(5, 5)),
            SamplingCompartment = "00",
            Fraction = "",
            Belon = "N",
            OriginTank = ech.CODCUV_CU,
            WineryProduct = ech.CODPRO_PR,
            VolumeTaken = ech.VOLUME_CU,
            SampleNumber = ech.NUMECH_AE
        };

        // The same house parameter as in the movement path.
        result.HouseId = (await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal.Dal, "MAI_SOLULA", "01"))?.VATEXT_PC;

        var tankCompositionHandler = new TankCompositionHandler(dal);
        var context = new TankContext(dal, result.OriginTank, MappingTools.MakeDateTime(ech.DATCRE_AE, ech.HEUCRE_AE));
        // The composition is computed in standard mode for the tank at the moment built from the
        // sample's creation date and time.
        var tankComposition = await tankCompositionHandler.GetTankComposition(context, CompositionMode.Standard, true);
        if (tankComposition != null && tankComposition.Composition.Count > 0)
        {
            // The first composition entry is treated as the main one and supplies grape, vintage,
            // fraction, origin and the press center.
            var mainComposition = tankComposition.Composition.First();
            var vineyardGrapeManager = ManagerFactory.GetManager<IVineyardGrapeManager>();
            var vineyardFamilyManager = ManagerFactory.GetManager<IVineyardFamilyManager>();
            var thirdManager = ManagerFactory.GetManager<IThirdManager>();
            var wineGrape = await vineyardGrapeManager.GetByCode(dal.Dal, new VineyardGrapePk() { Vineyard = mainComposition.Town, GrapeVariety = mainComposition.GrapeWine }).GetObjectAsync();
            var wineGrapeFamily = await vineyardFamilyManager.GetByCode(dal.Dal, new VineyardFamilyPk() { Code = wineGrape.CODFCR_FC }).GetObjectAsync();
            // The press center code is the CODTIE_TI parameter of the main entry's operation under
            // type "OXX"; its value is then read as a third party code.
            var pressCenterOperation = await ManagerFactory.GetManager<IOperationDetailManager>().GetByCode(dal.Dal, new OperationDetailPk() { Operation = mainComposition.Operation, Type = "OXX", Parameter = "CODTIE_TI" }).GetObjectAsync();
            var tiersPress = await thirdManager.GetByCode(dal.Dal, new ThirdPk() { Code = pressCenterOperation.VALTEX_OD }).GetObjectAsync();

            string numeroMarc = "";
            // Each marc number is followed by a space and the last space is removed, so "12" and
            // "15" give "12 15". The list is known to be non-empty here, so the removal never runs
            // on an empty string.
            foreach (var marc in tankComposition.Composition)
            {
                numeroMarc += marc.MarcNumber + " ";
            }
            numeroMarc = numeroMarc.Remove(numeroMarc.Length - 1);

            // Compartment "99" replaces the default "00" whenever a composition was found.
            result.SamplingCompartment = "99";
            result.WineGrape = mainComposition.GrapeWine;
            result.Vintage = mainComposition.Town;
            result.VineyardFamily = wineGrapeFamily.CODFCR_FC;
            result.VineyardGrandFamily = wineGrapeFamily.CODGFC_GF;
            // The destination is worked out from movement history for the same tank and product.
            result.DestinationTank = await GetCuveDestination(result.OriginTank, result.WineryProduct);
            result.Fraction = mainComposition.FractionType;
            result.PureVintage = MappingTools.StringToBool(wineGrape.CRUPUR_CC);
            result.OriginGrape = mainComposition.Origin;
            result.PressTown = tiersPress.NVILLE_TI;
            result.PressCode = tiersPress.CODTIE_TI;
            result.PressName = tiersPress.NOMTIE_TI;
            result.MarcNumber = numeroMarc;
        }
        return result;
    }

    /// <summary>
    /// Finds where a tank's product went, trying a movement tank record first and a line starting
    /// with "S" second; returns an empty string when neither search finds anything.
    /// </summary>
    private async Task<string> GetCuveDestination(string codeCuve, string codeProduit)
    {
        var cuveDest = string.Empty;

        var mvtlccManager = ManagerFactory.GetManager<IMovementTankManager>();
        var mvtligManager = ManagerFactory.GetManager<IMovementLineManager>();

        // Recherche première destination
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals("CODCUV_CU", codeCuve));
        options.AddCriterion(Criteria.Equals("CODPRO_PR", codeProduit));
        // Ordering by tank, movement and operation makes the first row the lowest movement and
        // operation number for that tank and product.
        options.AddToOrderBy(new SortInstruction("CODCUV_CU"), new SortInstruction("NUMMVT_MV"), new SortInstruction("NUMOPE_MO"));
        var maListeCuvesCent = await mvtlccManager.GetAllAsync(dal.Dal, options);
        if (maListeCuvesCent.Count > 0)
        {
            // On recherche dans le mouvement la première destination
            options = new FindOptions();
            options.AddCriterion(Criteria.Equals("NUMMVT_MV", maListeCuvesCent.First().NUMMVT_MV));
            options.AddCriterion(Criteria.Equals("NUMOPE_MO", maListeCuvesCent.First().NUMOPE_MO));
            options.AddToOrderBy(new SortInstruction("NUMMVT_MV"), new SortInstruction("NUMOPE_MO"));
            // The destination is the CODDES_ML of the first line of that movement operation.
            var result = await mvtligManager.GetQuery(dal.Dal, options).FirstOrDefaultAsync();
            cuveDest = result?.CODDES_ML;
        }

        // Recherche seconde destination
        if (cuveDest == "")
        {
            options = new FindOptions();
            // Only movements whose number starts with "S" and whose lines take this tank and
            // product as origin are considered.
            options.AddCriterion(Criteria.StartsWith("NUMMVT_MV", "S"));
            options.AddCriterion(Criteria.Equals("CODORI_ML", codeCuve));
            options.AddCriterion(Criteria.Equals("PROORI_ML", codeProduit));
            options.AddToOrderBy(new SortInstruction("CODORI_ML"), new SortInstruction("NUMMVT_MV"), new SortInstruction("NUMOPE_MO"));
            var lignes = await mvtligManager.GetAllAsync(dal.Dal, options);
            if (lignes.Count() > 0)
            {
                var mvtManager = ManagerFactory.GetManager<IMovementManager>();
                options = new FindOptions();
                options.AddCriterion(Criteria.Equals("NUMMVT_MV", lignes.First().NUMMVT_MV));
                options.AddToOrderBy(new SortInstruction("NUMMVT_MV"));
                var mouvements = await mvtManager.GetAllAsync(dal.Dal, options);
                // When the first of these movements exists, the fixed code "9999999" is returned
                // instead of a tank code.
                if (mouvements.Count() > 0)
                {
                    cuveDest = "9999999";
                }
            }
        }

        return cuveDest;
    }

    /// <summary>
    /// Creates the detail row for this sample and analysis number when none exists. An existing row
    /// has only its value replaced, and only when overwrite is set; otherwise it is saved
    /// unchanged.
    /// </summary>
    public async Task CreateOrUpdateSample(SampleDetailInfo sample, string observationValue, bool overwrite)
    {
        var detailManager = ManagerFactory.GetManager<ISampleDetailManager>();
        var detail = await detailManager.GetByNumEchAndNumAna(dal.Dal, sample.SampleNumber, sample.AnalysisNumber);
        if (detail == null)
        {
            detail = MapperFacade.Map<SampleDetailInfo, anaechd>(sample);
        }
        else if (overwrite)
        {
            detail.VALANA_AD = sample.Value;
        }
        await detailManager.CreateOrUpdateAsync(dal.Dal, detail);
    }

    /// <summary>
    /// Replaces only the observation text of an existing sample header and returns the updated
    /// header mapped to SampleInfo; an unknown number throws DataNotFoundException.
    /// </summary>
    public async Task<SampleInfo> PatchSampleHeader(string numeroEchantillon, string observationValue)
    {
        var headerManager = ManagerFactory.GetManager<ISampleHeaderManager>();
        var sampleHeader = await headerManager.GetByCode(dal.Dal, new SampleHeaderPk() { Identifier = numeroEchantillon }).GetObjectAsync();
        if (sampleHeader == null)
        {
            throw new DataNotFoundException("Aucun échantillon n'existe pour le numéro " + numeroEchantillon);
        }
        sampleHeader.OBSERV_AE = observationValue;
        await headerManager.UpdateAsync(dal.Dal, sampleHeader);

        return MapperFacade.Map<anaeche, SampleInfo>(sampleHeader);
    }

    /// <summary>
    /// Fills a tasting result from the tank's current product and volume and from the period and
    /// year matching the date, then proposes the next chronological number.
    /// </summary>
    public async Task<TastingResult> CompleteTastingResult(TastingResult tastingResult, string date)
    {
        var product = await ManagerFactory.GetManager<ITankManager>()
            .GetByCode(dal.Dal, new TankPk { Code = tastingResult?.CodeCuve }).GetObjectAsync();

        tastingResult.CodeProduit = product?.CODPRO_PR;
        // A tank that is not found leaves the product null and the volume 0.
        tastingResult.Volume = product?.VOLUME_CU ?? 0;

        var paramTool = new ParameterTools(dal.Dal);

        tastingResult.Periode = await paramTool.GetPeriodByDate(date);
        // The year depends on the period, so the period must be resolved first.
        tastingResult.Annee = await paramTool.GetPeriodMaxYear(tastingResult.Periode);

        // The existing reservation for the same tank, product, year and period holds the last
        // number used.
        var yDegres = await ManagerFactory.GetManager<ITastingReservationManager>().GetByCode(dal.Dal, new TastingReservationPk { Tank = tastingResult.CodeCuve, Product = tastingResult.CodeProduit, Year = tastingResult.Annee, Period = tastingResult.Periode }).GetObjectAsync();

        // A stored value of "7" gives "8"; a missing reservation or a non-numeric value restarts
        // at "1".
        if (Int32.TryParse(yDegres?.PERCHR_XX, out int chrono))
        {
            tastingResult.NumeroChrono = (chrono + 1).ToString();
        }
        else
        {
            tastingResult.NumeroChrono = "1";
        }

        return tastingResult;
    }

    /// <summary>
    /// Validation runs before mapping, so an invalid result throws DataValidationException and
    /// nothing is created.
    /// </summary>
    public async Task CreateTastingResult(TastingResult tastingResult)
    {
        await ValidateTastingResult(tastingResult);

        var yDegres = MapperFacade.Map<TastingResult, ydegres>(tastingResult);
        await ManagerFactory.GetManager<ITastingReservationManager>().CreateAsync(dal.Dal, yDegres);
    }

    /// <summary>
    /// Collects the results of each listed tank in order, then stamps the container with the
    /// current time formatted to the second with a "Z" suffix appended.
    /// </summary>
    public async Task<SampleResultsContainer> GetSampleResultsContainer(IList<string> tanks)
    {
        var results = new SampleResultsContainer();
        results.Tanks = new List<SampleResults>();
        foreach (var uneCuve in tanks)
        {
            results.Tanks.Add(await GetSampleResults(uneCuve));
        }
        results.DateTimeIso = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss").ToString() + "Z";
        return results;
    }
    /// <summary>
    /// A tank that is not found or has no product gets an error message and no sample list;
    /// otherwise its samples are loaded.
    /// </summary>
    public async Task<SampleResults> GetSampleResults(string tank)
    {
        var cuveManager = ManagerFactory.GetManager<ITankManager>();
        var cuveDb = await cuveManager.GetByCode(dal.Dal, new TankPk { Code = tank }).GetObjectAsync();

        var results = new SampleResults() { TankCode = tank, TankProduct = cuveDb?.CODPRO_PR ?? "" };
        if (results.TankProduct != "")
        {
            results.Samples = await GetTankSamples(tank);
        }
        else
        {
            results.Error = "La cuve " + results.TankCode + " demandée est vide.";
        }

        return results;
    }

    /// <summary>
    /// Gathers every analysis value recorded for a tank since it was last emptied, from two
    /// sources: analysis values attached to movement operations, and sample forms with their detail
    /// rows.
    /// </summary>
    private async Task<IList<SampleDetail>> GetTankSamples(string tankCode)
    {
        IList<SampleDetail> samples = new List<SampleDetail>();
        SampleDetail sample = new SampleDetail();

        var movementSampleManager = ManagerFactory.GetManager<IMovementSampleManager>();
        var sampleCodeManager = ManagerFactory.GetManager<ISampleTypeManager>();
        var mouvementManager = ManagerFactory.GetManager<IMovementManager>();
        var operationDetailManager = ManagerFactory.GetManager<IOperationDetailManager>();
        var cuveManager = ManagerFactory.GetManager<ITankManager>();
        var anaecheManager = ManagerFactory.GetManager<ISampleHeaderManager>();

        // The last empty date and time bound both queries, so samples from before the tank was
        // emptied are excluded.
        var cuveVideDateAndTime = await cuveManager.GetLastEmptyDateAndTime(dal.Dal, tankCode);
        var movementSampleAndDetails = await movementSampleManager.GetByTankCode(dal.Dal, tankCode, cuveVideDateAndTime);
        foreach (var unMovementSampleAndDetail in movementSampleAndDetails)
        {
            // Movement samples are numbered movement, dash, operation, for example
            // "C123400056-03", the same form that InsertOrUpdateMvtAna splits back.
            sample = new SampleDetail()
            {
                NumEch = unMovementSampleAndDetail.mvtana.NUMMVT_MV + "-" + unMovementSampleAndDetail.mvtana.NUMOPE_MO,
                CodAna = unMovementSampleAndDetail.mvtana.CODANA_AT,
                RegroupCode = unMovementSampleAndDetail.mvtana.NUMMVT_MV,
                TankVolume = unMovementSampleAndDetail.mvtlig.VOLDES_ML
            };

            if (unMovementSampleAndDetail.mvtana.NUMMVT_MV != "")
            {
                var mvtent = await mouvementManager.GetByCode(dal.Dal, new MovementPk() { Identifier = unMovementSampleAndDetail.mvtana.NUMMVT_MV }).GetObjectAsync();
                sample.DatAna = mvtent.DATMVT_MV;
                sample.HeuAna = mvtent.HEUMVT_MV;
                var format = "yyyyMMddHHmmss";
                // The movement date and time are joined with "00" seconds and parsed as
                // yyyyMMddHHmmss, so the date must hold eight digits and the time four; any other
                // length throws.
                var parsedDate = DateTime.ParseExact(mvtent.DATMVT_MV + mvtent.HEUMVT_MV + "00", format, System.Globalization.CultureInfo.InvariantCulture);
                sample.DateTimeIso = parsedDate.ToString("yyyy-MM-ddTHH:mm:ss") + "Z";
            }

            if (sample.CodAna != "")
            {
                var anatyp = await sampleCodeManager.GetByCode(dal.Dal, new SampleTypePk()
                {
                    Code = sample.CodAna
                }).GetObjectAsync();
                sample.LibRedAna = anatyp.LIBRED_AT;
                sample.UnitAna = anatyp.UNITEM_AT;

                // Analysis type 1 fills the numeric value and type 2 the text value; any other
                // type leaves both unset.
                switch (anatyp.TYPANA_AT)
                {
                    case 1: sample.SampleValue = unMovementSampleAndDetail.mvtana.VALANA_MA; break;
                    case 2: sample.SampleTxtValue = unMovementSampleAndDetail.mvtana.VALANA_MA; break;
                }

            }

            // The group is read from the cistern entry operation, once for each movement sample.
            string codeOperation = await Parameters.ParametersHandler.GetInstance(dal.Tenant).GetCisternEntryOperation();
            var operationDetail = await operationDetailManager.GetByCode(dal.Dal, new OperationDetailPk
            {
                Operation = codeOperation,
                Type = "OXX",
                Parameter = "CODANA_AG" // Comme pour les analyses alcoolique
            }).GetObjectAsync();
            sample.AnaGroup = operationDetail.VALTEX_OD;
            samples.Add(sample);
        }

        // The second source is the sample forms of the tank since the same empty date, each with
        // its own detail rows.
        var ficheAnalyses = await anaecheManager.GetSampleFormsByTankCode(dal.Dal, tankCode, cuveVideDateAndTime);
        foreach (var ficheAnalyse in ficheAnalyses)
        {
            foreach (var unAnaechd in ficheAnalyse.Details)
            {
                sample = new SampleDetail()
                {
                    NumEch = ficheAnalyse.Header.NUMECH_AE,
                    RegroupCode = ficheAnalyse.Header.NUMLOT_AL,
                    TankVolume = ficheAnalyse.Header.VOLUME_CU,
                    DatAna = ficheAnalyse.Header.DATSAI_AE,
                    HeuAna = "",
                    DateTimeIso = MappingTools.StringToDate(ficheAnalyse.Header.DATSAI_AE).GetValueOrDefault().ToString("yyyy-MM-ddTHH:mm:ss") + "Z"
                };

                sample.CodAna = unAnaechd.CODANA_AT;

                // Unlike movement samples, form details without an analysis code are not added to
                // the list.
                if (sample.CodAna != "")
                {
                    var anatyp = await sampleCodeManager.GetByCode(dal.Dal, new SampleTypePk()
                    {
                        Code = sample.CodAna
                    }).GetObjectAsync();
                    sample.LibRedAna = anatyp.LIBRED_AT;
                    sample.UnitAna = anatyp.UNITEM_AT;

                    switch (anatyp.TYPANA_AT)
                    {
                        case 1: sample.SampleValue = unAnaechd.VALANA_AD; break;
                        case 2: sample.SampleTxtValue = unAnaechd.VALANA_AD; break;
                    }
                    sample.AnaGroup = ficheAnalyse.Header.CODANA_AG;
                    samples.Add(sample);
                }
            }
        }

        return samples;
    }

    /// <summary>
    /// Imports one analysis value: the code is translated first, then validated, then written to
    /// the store chosen by the sample number.
    /// </summary>
    public async Task CreateUpdateGenericSample(GenericSample sample)
    {
        // Met a jour le code analyse s'il y a une correspondance
        var decodingTranslation = new TranslationHelper(dal.Dal);
        // Translation runs before validation, so the validator checks the translated code and not
        // the incoming one.
        sample.CodAna = await decodingTranslation.GetCorrespC("IMPORT_LIM", "LIMS", sample.CodAna);
        await ValidateSample(sample);

        // A sample with no number is handled as a plain sample, which finds or creates its header
        // from the batch, date and tank.
        if (string.IsNullOrEmpty(sample.NumEch))
        {
            await InsertOrUpdateAnaechED(sample);
            return;
        }

        // 'C', 'T' and 'V' numbers are movement samples and 'E' numbers are plain samples; any
        // other first character writes nothing.
        switch (sample.NumEch[0])
        {
            case 'C':
            case 'T':
            case 'V':
                await InsertOrUpdateMvtAna(sample);
                break;
            case 'E':
                await InsertOrUpdateAnaechED(sample);
                break;
        }
    }

    /// <summary>
    /// Writes one value for a plain sample: finds or creates the batch, then the header, then the
    /// detail row for the analysis code, saving each before the next step needs its number.
    /// </summary>
    private async Task InsertOrUpdateAnaechED(GenericSample sample)
    {
        var headerManager = ManagerFactory.GetManager<ISampleHeaderManager>();
        var lotManager = ManagerFactory.GetManager<ISampleBatchManager>();
        var counterHandler = ManagerFactory.GetManager<IParamcatManager>().GetCounterHandler();
        var parameters = ParametersHandler.GetInstance(dal.Tenant);
        var anaGrp = sample.AnaGrp;
        string numlot;
        string liblot;
        // Mode "FA" or "FM" is chosen by comparing the group with the alcoholic and malolactic
        // fermentation groups from the parameters; any other group gives no mode.
        string mode = anaGrp == await parameters.GetAlcFermentationSampleGroup() ? "FA" : anaGrp == await parameters.GetMalFermentationSampleGroup() ? "FM" : "";
        switch (mode)
        {
            case "FA":
                // In a mode, the batch number is the mode followed by the date string of the
                // analysis date, so all samples of one mode on one day share a batch.
                numlot = mode + MappingTools.ToDateString(sample.DatAna);
                liblot = $"Suivi FA par l'API le {sample.DatAna.ToString("d")}";
                break;
            case "FM":
                numlot = mode + MappingTools.ToDateString(sample.DatAna);
                liblot = $"Suivi FML par l'API le {sample.DatAna.ToString("d")}";
                break;
            default:
                numlot = "";
                // Without a mode there is no fixed batch number, and the batch is then found by
                // its label, which holds the group and the date.
                liblot = $"Lot {sample.AnaGrp} par API le {sample.DatAna.ToString("d")}";
                break;
        }

        anaelot? lot;

        // Batch lookup order: the form number from the request when given, then the computed mode
        // batch number, then the label.
        if (!string.IsNullOrEmpty(sample.NumFic))
        {
            lot =
                await lotManager
                    .GetByCode(dal.Dal, new SampleBatchPk() { Identifier = sample.NumFic })
                    .GetObjectAsync();
        }
        else if (!string.IsNullOrEmpty(numlot))
        {
            lot =
                await lotManager
                    .GetByCode(dal.Dal, new SampleBatchPk() { Identifier = numlot })
                    .GetObjectAsync();
        }
        else
        {
            lot = await lotManager.GetByLiblot(dal.Dal, liblot);
        }

        if (lot == null)
        {
            // A new batch is never built for a form number starting with "M". In that case a
            // missing batch is reported as not found.
            if (sample.NumFic?.StartsWith("M") == true)
            {
                throw new DataNotFoundException("Aucun lot n'existe pour le numéro " + sample.NumFic);
            }
            if (sample.NumFic?.StartsWith("M") != true)
            {
                // A new batch is marked as generated automatically and is created on the analysis
                // date and time.
                lot = new anaelot()
                {
                    LIBLOT_AL = liblot,
                    DATCRE_AL = MappingTools.ToDateString(sample.DatAna),
                    HEUCRE_AL = MappingTools.ToTimeString(sample.DatAna),
                    CODANA_AG = sample.AnaGrp,
                    GENAUT_AL = "O",
                };

                // Mode batches use the computed number and the default site; other batches take
                // the next "L" counter number for the parameter year.
                if (!string.IsNullOrEmpty(mode))
                {
                    lot.CODSIT_SE = await parameters.GetDefaultSite();
                    lot.NUMLOT_AL = numlot;
                }
                else
                {
                    lot.NUMLOT_AL = await counterHandler.GetNextNumech(dal.Dal, "L", await parameters.GetYear());
                }
            }
        }

        // The batch is saved even when it was found, before the header refers to its number.
        await lotManager.CreateOrUpdateAsync(dal.Dal, lot);
        anaeche? sampleHeader;
        // Forms not starting with "M" find the header by batch number, batch creation date and
        // tank; "M" forms find it directly by the sample number.
        if (sample.NumFic?.StartsWith("M") != true)
        {
            sampleHeader = (await headerManager.GetbyNumlotDateCuve(dal.Dal, lot.NUMLOT_AL, lot.DATCRE_AL, sample.CuvAna));
        }
        else
        {
            sampleHeader = await headerManager.GetByCode(dal.Dal, new SampleHeaderPk() { Identifier = sample.NumEch }).GetObjectAsync();
        }

        if (sampleHeader == null)
        {
            var winetankInfo = new WineTankInformationsProvider(dal);
            var wineTankInfo = await winetankInfo.GetInformationsAtDate(sample.CuvAna, sample.DatAna);

            // A new header takes the next "E" counter number and the product and volume of the
            // tank at the analysis date, as reported by WineTankInformationsProvider.
            sampleHeader = new anaeche()
            {
                NUMECH_AE = await counterHandler.GetNextNumech(dal.Dal, "E", await parameters.GetYear()),
                TYPECH_AE = "E",
                NUMLOT_AL = lot.NUMLOT_AL,
                CODANA_AG = sample.AnaGrp,
                CODCUV_CU = sample.CuvAna,
                CODPRO_PR = wineTankInfo.ProductValidMovements,
                VOLUME_CU = (double)wineTankInfo.VolumeValidMovements,
                OBSERV_AE = "",
                DATSAI_AE = MappingTools.ToDateString(sample.DatAna),
                DATCRE_AE = MappingTools.ToDateString(sample.DatAna),
                HEUCRE_AE = MappingTools.ToTimeString(sample.DatAna)
            };
        }
        else
        {
            // An existing header is changed only by non-empty incoming values, and its entry date
            // is set only when it has none.
            if (!string.IsNullOrEmpty(sample.AnaGrp)) sampleHeader.CODANA_AG = sample.AnaGrp;
            if (!string.IsNullOrEmpty(sample.CuvAna)) sampleHeader.CODCUV_CU = sample.CuvAna;
            if (!string.IsNullOrEmpty(sample.NumFic)) sampleHeader.NUMLOT_AL = sample.NumFic;
            if (string.IsNullOrEmpty(sampleHeader.DATSAI_AE)) sampleHeader.DATSAI_AE = MappingTools.ToDateString(sample.DatAna);
        }

        await headerManager.CreateOrUpdateAsync(dal.Dal, sampleHeader);

        var detailManager = ManagerFactory.GetManager<ISampleDetailManager>();
        // One detail row per analysis code is kept; when several exist, only the first is updated.
        var sampleDetail = (await detailManager.GetByNumEchAndCodAna(dal.Dal, sampleHeader.NUMECH_AE, sample.CodAna)).FirstOrDefault();

        if (sampleDetail == null)
        {
            // A new detail row takes the next analysis number within the header.
            sampleDetail = new anaechd
            {
                NUMECH_AE = sampleHeader.NUMECH_AE,
                NUMANA_AD = await detailManager.GetNextNumanaByNumEch(dal.Dal, sampleHeader.NUMECH_AE),
                CODANA_AT = sample.CodAna,
            };
        }

        // The value and analysis date are always overwritten, whether the row is new or existing.
        sampleDetail.VALANA_AD = sample.SampleValue;
        sampleDetail.DATANA_AD = MappingTools.ToDateString(sample.DatAna);

        await detailManager.CreateOrUpdateAsync(dal.Dal, sampleDetail);
    }

    /// <summary>
    /// Writes one value attached to a movement operation, keyed by movement number, operation
    /// number and analysis code.
    /// </summary>
    private async Task InsertOrUpdateMvtAna(GenericSample sample)
    {
        var manager = ManagerFactory.GetManager<IMovementSampleManager>();
        var mvtana = await manager.GetByCode(dal.Dal, new MovementSamplePk()
        {
            MovementNumber = sample.NumEch.Substring(0, 10),
            OperationNumber = sample.NumEch.Substring(11, 2),
            SampleCode = sample.CodAna
        }).GetObjectAsync();

        if (mvtana == null)
        {
            mvtana = new mvtana()
            {
                NUMMVT_MV = sample.NumEch.Substring(0, 10),
                NUMOPE_MO = sample.NumEch.Substring(11, 2),
                CODANA_AT = sample.CodAna
            };

            if (string.IsNullOrEmpty(mvtana.NUMMVT_MV) || string.IsNullOrEmpty(mvtana.NUMOPE_MO) || string.IsNullOrEmpty(mvtana.CODANA_AT))
            {
                throw new DataValidationException(new ValidationFailure("",
                                                                        "",
                                                                        $"Le trio numero de mouvement ({mvtana.NUMMVT_MV}) / numero de compartiment ({mvtana.NUMOPE_MO}) / code analyse ({mvtana.CODANA_AT}) est incomplet."));
            }
        }
        // The value replaces any earlier one for the same key.
        mvtana.VALANA_MA = sample.SampleValue;
        await manager.CreateOrUpdateAsync(dal.Dal, mvtana);
    }

    /// <summary>
    /// Runs the tasting result validator and throws DataValidationException carrying all failures
    /// when the result is not valid.
    /// </summary>
    private async Task ValidateTastingResult(TastingResult tastingResult)
    {
        var validator = new TastingResultInfoValidator(dal.Dal);
        var result = new ValidationResult();
        await validator.Validate(tastingResult, result);

        if (!result.IsValid)
        {
            throw new DataValidationException(result);
        }
    }

    /// <summary>
    /// Same pattern as the tasting result check, using the generic sample validator.
    /// </summary>
    private async Task ValidateSample(GenericSample sample)
    {
        var validator = new GenericSampleValidator(dal.Dal);
        var result = new ValidationResult();
        await validator.Validate(sample, result);

        if (!result.IsValid)
        {
            throw new DataValidationException(result);
        }
    }
}
