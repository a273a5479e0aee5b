/*
 * Imports a marc as a movement of type "B" and removes earlier imports of it. Import tidies the
 * detail lines, validates, deletes any earlier movements for the same marc, then builds a header
 * and press row. For each detail it adds an operation, compartment, line and sample rows that
 * share the header's movement number. It then saves the quality criteria and a creation history
 * entry. Remove deletes a marc's movements, quality criteria and adds deletion history. Both
 * validators reject the marc when ValidationHelper finds one of its movement lines with a
 * destination code set.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Movement;
using Id.Cuverie.Info.Business.Movement.Common;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Model.Movement.Common;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Marc;

internal class BelonImporter : AbstractMarcImporter
{
    /// <summary>
    /// Null until Import assigns it; CreateDetails and the destination lookups read its header and
    /// parameters, so they must run after that assignment.
    /// </summary>
    private OperationHolder currentOperation;

    public BelonImporter(IDalCuverie dal) : base(dal)
    {
    }

    /// <summary>
    /// AdaptData runs before Validate so validation sees filled volumes and no empty lines. Remove
    /// runs before creation so a re-import replaces the previous movements instead of adding a
    /// second copy.
    /// </summary>
    public override async Task Import(MarcInfo marc)
    {
        AdaptData(marc);
        await Validate(marc);
        await Remove(marc.Identifier);

        await ComputeFraction(marc);

        currentOperation = await GetOperation();

        // The header starts with zero volume and is not saved here; CreateDetails sums the detail
        // volumes into it and into the press row before saving both.
        mvtent header = await CreateHeader(marc);
        mvtpre press = CreatePress(header, marc);
        await CreateDetails(header, press, marc);

        // Save quality criteria info
        QualityCriteriaImporter qualityImporter = new QualityCriteriaImporter(dal.Dal);
        await qualityImporter.Add(marc.Identifier, marc.QualityCriteria);

        // Save history
        MovementHistoryHandler history = new MovementHistoryHandler(dal);
        // Uses the movement number taken from the counter in CreateHeader, so history points at
        // the newly saved movement.
        await history.AddHistory(header.NUMMVT_MV, DateTime.Now, MovementAction.Creation);
    }

    /// <summary>
    /// Mutates the caller's MarcInfo. Example: a detail with Kilos 0 and no volume gets Volume 0
    /// and is dropped; one with Kilos 120 and no volume is kept with Volume 0.
    /// </summary>
    private void AdaptData(MarcInfo marc)
    {
        // An unset volume counts as zero; remove lines with neither kilos nor volume
        foreach (var det in marc.Details.Where(x => !x.Volume.HasValue))
        {
            det.Volume = 0.0;
        }
        // Every kept detail now has a non-null Volume, which CreateDetails relies on when it reads
        // Volume.Value.
        marc.Details = marc.Details.Where(x => x.Kilos != 0 ||  x.Volume != 0.0).ToList();
    }

    /// <summary>
    /// The four lists are filled in one pass over the details and saved together only after the
    /// loop, so nothing is written if building a row throws.
    /// </summary>
    private async Task CreateDetails(mvtent header, mvtpre press, MarcInfo marc)
    {
        List<mvtope> ope = new List<mvtope>();
        List<mvtcom> com = new List<mvtcom>();
        List<mvtlig> lig = new List<mvtlig>();
        List<mvtana> ana = new List<mvtana>();

        int idx = 0;
        double totalVolume = 0.0;

        foreach (var det in marc.Details)
        {
            // Each detail gets a sequence formatted "01", "02", and so on; together with the
            // movement number it keys the operation, compartment, line and sample rows, and
            // IsAssignedToTanks joins on that pair.
            idx++;

            mvtope op = new mvtope
            {
                NUMMVT_MV = header.NUMMVT_MV,
                NUMOPE_MO = idx.ToString("00"),
                CODOPE_OP = currentOperation.Header.CODOPE_OP,
                DATOPE_MO = header.DATMVT_MV,
                HEUOPE_MO = header.HEUMVT_MV,
                CODREV_RV = marc.Claim,
                CODDIV_MO = GetBelonCode(marc, det),
                PIGEAG_MO = 0,
                NBKILO_XX = 0,
                COEFKV_XX = "",
                VOLUME_MO = det.Volume.Value,
                OBSERV_MO = "",
                NBPPRE_MO = 0,
                NBPEXE_MO = 0,
                CPRPAR_PR = MappingTools.HandleString(marc.CustomData),
            };
            ope.Add(op);

            // Running sum of detail volumes; e.g. details of 150.0 and 80.5 give 230.5 on both the
            // header and the press row.
            totalVolume += det.Volume.Value;

            mvtcom c = new mvtcom()
            {
                NUMMVT_MV = header.NUMMVT_MV,
                NUMOPE_MO = idx.ToString("00"),
                NUMGRP_MP = "01",
                CODTIE_TI = header.LSTTIE_MV,
                NOMARC_MC = marc.Identifier.MarcNumber,
                CODCRU_CR = marc.Vineyard,
                CODCEP_CE = marc.GrapeVariety,
                CODTFR_FT = det.SplitType,
                CODAPP_AP = det.Ranking,
                CODORI_OG = det.Origin,
                TYPMAR_PL = MappingTools.HandleString(marc.MarcType),
                NBKILO_XX = 0,
                CODSOC_SO = MappingTools.HandleString(marc.Company),
                VOLUME_MC = det.Volume.Value
            };
            com.Add(c);

            // Moves the detail volume from an origin of type "B", identified by the belon code, to
            // a destination of type "K". The destination tank and product stay empty unless the
            // split type matches a configured one.
            mvtlig l = new mvtlig
            {
                NUMMVT_MV = header.NUMMVT_MV,
                NUMOPE_MO = idx.ToString("00"),
                TYPLIG_ML = "N",
                NUMLIG_ML = "001",
                CODOPE_OP = currentOperation.Header.CODOPE_OP,
                DATOPE_MO = header.DATMVT_MV,
                HEUOPE_MO = "",
                TYPMVT_MV = "B",
                TYPORI_ML = "B",
                CODORI_ML = GetBelonCode(marc, det),
                VOLORI_ML = 0,
                VOFORI_ML = 0,
                VOLUME_ML = det.Volume.Value,
                TYPDES_ML = "K",
                CODDES_ML = GetDestinationTank(marc, det),
                PRODES_ML = GetDestinationProduct(marc, det),
                VOLDES_ML = det.Volume.Value,
                VOFDES_ML = 0,
                FERMOU_CU = MappingTools.BoolToString(true),
                VALIDE_ML = MappingTools.BoolToString(false)
            };
            lig.Add(l);

            // Samples : only one
            var samples = CreateSamples(marc, op);
            // CreateSamples returns null when the marc has no analysis, so nothing is added;
            // otherwise every analysis is copied for each detail, e.g. 3 details and 2 analyses
            // give 6 sample rows.
            if (samples != null)
            {
                ana.AddRange(samples);
            }
        }

        header.VOLUME_MV = totalVolume;
        press.VOLUME_MP = totalVolume;

        // Save
        await ManagerFactory.GetManager<IMovementManager>().CreateAsync(dal.Dal, header);
        await ManagerFactory.GetManager<IMovementPressManager>().CreateAsync(dal.Dal, press);
        await ManagerFactory.GetManager<IMovementOperationManager>().CreateAllAsync(dal.Dal, ope);
        await ManagerFactory.GetManager<IMovementCompartmentManager>().CreateAllAsync(dal.Dal, com);
        await ManagerFactory.GetManager<IMovementLineManager>().CreateAllAsync(dal.Dal, lig);
        await ManagerFactory.GetManager<IMovementSampleManager>().CreateAllAsync(dal.Dal, ana);
    }

    /// <summary>
    /// Matches the detail's split type against the operation's CODTFR_RB and CODTFR_BR parameters,
    /// in that order, and returns PROREB_XX or PROBRB_XX respectively. No split type or no match
    /// yields "". The comparison is case-sensitive.
    /// </summary>
    private string GetDestinationProduct(MarcInfo marc, MarcDetailInfo det)
    {
        if (string.IsNullOrEmpty(det.SplitType))
        {
            return "";
        }
        string splitType = currentOperation.GetTextParameter("XXX", "CODTFR_RB");
        if (det.SplitType.Equals(splitType))
        {
            return currentOperation.GetTextParameter("XXX", "PROREB_XX");
        }
        splitType = currentOperation.GetTextParameter("XXX", "CODTFR_BR");
        if (det.SplitType.Equals(splitType))
        {
            return currentOperation.GetTextParameter("XXX", "PROBRB_XX");
        }
        return "";
    }

    /// <summary>
    /// Same matching as GetDestinationProduct, returning the tank parameter CUVREB_XX or CUVBRB_XX.
    /// A non-empty result here is what IsAssignedToTanks later looks for.
    /// </summary>
    private string GetDestinationTank(MarcInfo marc, MarcDetailInfo det)
    {
        if (string.IsNullOrEmpty(det.SplitType))
        {
            return "";
        }
        string splitType = currentOperation.GetTextParameter("XXX", "CODTFR_RB");
        if (det.SplitType.Equals(splitType))
        {
            return currentOperation.GetTextParameter("XXX", "CUVREB_XX");
        }
        splitType = currentOperation.GetTextParameter("XXX", "CODTFR_BR");
        if (det.SplitType.Equals(splitType))
        {
            return currentOperation.GetTextParameter("XXX", "CUVBRB_XX");
        }
        return "";
    }

    /// <summary>
    /// An empty analysis collection yields an empty list rather than null.
    /// </summary>
    private IList<mvtana> CreateSamples(MarcInfo marc, mvtope operation)
    {
        if (marc.Analysis == null)
        {
            return null;
        }
        IList<mvtana> analysis = new List<mvtana>();
        foreach(var data in marc.Analysis)
        {
            analysis.Add(new mvtana()
            {
                NUMMVT_MV = operation.NUMMVT_MV,
                NUMOPE_MO = operation.NUMOPE_MO,
                CODANA_AT = data.Analysis,
                VALANA_MA = data.Value
            });
        }
        return analysis;
    }

    /// <summary>
    /// Uses the detail's own belon code when present, otherwise the press code followed by the
    /// split type. Example: press "12" and split type "R" give "12R", padded to "000012R". Values
    /// already 7 or more characters long are returned unchanged.
    /// </summary>
    private string GetBelonCode(MarcInfo marc, MarcDetailInfo det)
    {
        String result = null;
        if (!string.IsNullOrEmpty(det.Belon))
        {
            result = det.Belon;
        }
        else
        {
            result = marc.Press + det.SplitType;
        }
        return result.PadLeft(7, '0');
    }

    /// <summary>
    /// Group "01" matches the group written on every compartment row. The removal date comes from
    /// RemovalInstant, while the header date and time come from WeighingInstant.
    /// </summary>
    private mvtpre CreatePress(mvtent header, MarcInfo marc)
    {
        return new mvtpre
        {
            NUMMVT_MV = header.NUMMVT_MV,
            NUMGRP_MP = "01",
            TYPMVT_MV = header.TYPMVT_MV,
            CODTIE_TI = header.LSTTIE_MV,
            DATENL_PL = marc.RemovalInstant.ToDateString(),
            HEUENL_PL = "",
            VOLUME_MP = 0.0,
            OBSERV_MP = ""
        };
    }

    /// <summary>
    /// The movement number comes from the counter for type "B" and the marc's year. The operation
    /// is loaded again here only to build the label, e.g. "&lt;operation label&gt; / Marc 42".
    /// </summary>
    private async Task<mvtent> CreateHeader(MarcInfo marc)
    {
        // Get operation
        var paramManager = ManagerFactory.GetManager<IParamcatManager>();
        ICounterHandler counterHandler = paramManager.GetCounterHandler();
        var oper = await GetOperation();
        mvtent header = new mvtent
        {
            NUMMVT_MV = await counterHandler.GetNextMovement(dal.Dal, "B", marc.Identifier.Year),
            LIBMVT_MV = oper.Header.LIBOPE_OP + " / Marc " + marc.Identifier.MarcNumber,
            TYPMVT_MV = "B",
            TYPNUM_MV = "B",
            ENLEVE_MV = MappingTools.BoolToString(true),
            DATMVT_MV = marc.WeighingInstant.ToDateString(),
            HEUMVT_MV = marc.WeighingInstant.ToTimeString(),
            ANNEEV_MV = marc.Identifier.Year,
            CODSIT_SE = marc.Site,
            LSTTIE_MV = marc.Identifier.Press,
            PREGRP_MV = MappingTools.BoolToString(false),
            SANALY_MV = MappingTools.BoolToString(false),
            SCOMPO_MV = MappingTools.BoolToString(true),
            SCUVES_MV = MappingTools.BoolToString(false),
            SCHOIX_MV = MappingTools.BoolToString(false),
            VOLUME_MV = 0.0,
            OBSERV_MV = MappingTools.HandleString(marc.Observations),
            DPESEE_MV = "",
            PDSTOT_MV = 0.0,
            VALIDE_MV = MappingTools.BoolToString(false),
            DOCEDT_MV = MappingTools.BoolToString(false),
            ETQEDT_MV = MappingTools.BoolToString(false)
        };

        return header;
    }

    protected override IAsyncValidator<MarcInfo> CreateValidator()
    {
        return new BelonImporterMarcValidator(dal);
    }

    /// <summary>
    /// Reads parameter DEP_CODOPE for "01" with default "". An empty value stops the import with an
    /// ApplicationException before any row is built. Otherwise it loads the operation with that
    /// code.
    /// </summary>
    private async Task<OperationHolder> GetOperation()
    {
        ParametersHelper helper = new ParametersHelper(dal.Dal);
        string opeCode = await helper.GetStringParameter("DEP_CODOPE", "01", "");
        if (string.IsNullOrEmpty(opeCode))
        {
            throw new ApplicationException("L'opération des dépotages belon n'est pas paramétrée");
        }
        OperationHolder cldOperation = new OperationHolder(dal.Dal);
        await cldOperation.LoadOperation(opeCode);
        return cldOperation;
    }


    /// <summary>
    /// Deletion validation runs before any lookup. Movements of type "B" matching the marc's year,
    /// press and number are deleted. A history entry is then written for each one; with no matches,
    /// only the quality criteria removal happens.
    /// </summary>
    public override async Task Remove(MarcIdentifierInfo marcId)
    {
        await ValidateDeletion(marcId);

        // Retrieve movements
        var existing = await ManagerFactory.GetManager<IMovementCompartmentManager>()
            .GetMovementsForMarc(dal.Dal, "B", marcId.Year, marcId.Press, marcId.MarcNumber);

        MovementDeletionHandler deletionHandler = new MovementDeletionHandler(dal);
        await deletionHandler.DeleteMovements(existing, true);

        // Delete quality criteria
        QualityCriteriaImporter qualityImporter = new QualityCriteriaImporter(dal.Dal);
        await qualityImporter.Remove(marcId);

        // Save history
        MovementHistoryHandler historyHandler = new MovementHistoryHandler(dal);
        foreach (var mvtId in existing)
        {
            await historyHandler.AddHistory(mvtId, DateTime.Now, MovementAction.Deletion);
        }
    }

    protected override IAsyncValidator<MarcIdentifierInfo> CreateDeletionValidator()
    {
        return new RemoveBelonMovementValidator(dal);
    }
}

/// <summary>
/// Deletion validator
/// </summary>
class RemoveBelonMovementValidator : AbstractAsyncValidator<MarcIdentifierInfo>
{
    /// <summary>
    /// Data access used to build the ValidationHelper on each validation.
    /// </summary>
    private readonly IDalCuverie dal;

    public RemoveBelonMovementValidator(IDalCuverie dal) 
    {
        this.dal = dal;
    }

    /// <summary>
    /// Adds one failure keyed on the marc number when any of its movement lines already has a
    /// destination.
    /// </summary>
    protected override async Task DoValidation(MarcIdentifierInfo obj, ValidationResult result, CancellationToken cancellation = default)
    {
        ValidationHelper helper = new ValidationHelper(dal);
        if (await helper.IsAssignedToTanks(obj))
        {
            result.AddFailure(new ValidationFailure("Marc", obj.MarcNumber, "Le marc " + obj.MarcNumber + " est déjà affecté à des cuves"));
        }
    }
}
/// <summary>
/// Validator pour l'import marc belon
/// </summary>
class BelonImporterMarcValidator : MarcInfoValidator
{
    public BelonImporterMarcValidator(IDalCuverie dal)
        : base (dal)
    {
    }

    /// <summary>
    /// Runs the tank-assignment check before the base checks; failures from both go into the same
    /// result, so all are reported together.
    /// </summary>
    protected async override Task DoValidation(MarcInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        ValidationHelper helper = new ValidationHelper(dal);
        if (await helper.IsAssignedToTanks(obj.Identifier))
        {
            result.AddFailure(new ValidationFailure("Marc", obj.Identifier.MarcNumber, "Le marc " + obj.Identifier.MarcNumber + " est déjà affecté à des cuves"));
        }
        await base.DoValidation(obj, result);
    }
}

/// <summary>
/// Shared by both validators so import and deletion apply the same assignment rule.
/// </summary>
class ValidationHelper
{
    private readonly IDalCuverie dal;
    public ValidationHelper(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Selects compartment rows whose movement number starts with "B" plus the year, e.g. "B2023",
    /// with the marc's press and number. It joins them to movement lines on movement and operation
    /// number, then returns true if any joined line has a non-empty destination code.
    /// </summary>
    public async Task<bool> IsAssignedToTanks(MarcIdentifierInfo marcId)
    {
        // Search movements
        FindOptions options = new FindOptions();
        options.Where(Criteria.StartsWith(MvtcomFields.NUMMVT_MV, "B" + marcId.Year))
            .And(Criteria.Equals(MvtcomFields.CODTIE_TI, marcId.Press))
            .And(Criteria.Equals(MvtcomFields.NOMARC_MC, marcId.MarcNumber));

        var comQuery = ManagerFactory.GetManager<IMovementCompartmentManager>()
            .GetQuery(dal.Dal, options);

        // Unfiltered line query; only the join restricts it to the marc's lines.
        var ligQuery = ManagerFactory.GetManager<IMovementLineManager>().GetQuery(dal.Dal, null);

        return await comQuery
            .Join(ligQuery, 
                c => new { c.NUMMVT_MV, c.NUMOPE_MO }, 
                l => new { l.NUMMVT_MV, l.NUMOPE_MO },
                (c, l) => l)
            .Where(l => !l.CODDES_ML.Equals(string.Empty))
            .AnyAsync();
    }
}
