/*
 * Validates a batch before it is created by adding failures to the result instead of throwing. The
 * year and the palette identifier list are required. When a center is given, it must exist. Every
 * identifier must resolve to a stored palette, and each palette found must have the batch's year.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;

namespace CalreRex.Info.Business.HarvestFollowUp.Batches;

/// <summary>
/// Validation des infos de lots
/// </summary>
internal class BatchPalettesValidator : AbstractAsyncValidator<BatchPalettesInfo>
{
    private ILanteNiaDal dal;

    public BatchPalettesValidator(ILanteNiaDal dal)
    {
        this.dal = dal;
    }

    /// <inheritdoc />
    protected override async Task DoValidation(BatchPalettesInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Check(result, Conditions.IsRequired<string>(), obj.Year, "Annee", "L'année du lot doit être spécifié");
        Check(result, Conditions.IsRequired<IList<string>>(), obj.PalettesIdentifiers, "Palettes", "Il faut au moins une palette pour créer un lot");

        if (!String.IsNullOrEmpty(obj.Center))
        {
            await Validation.CheckAsync(result, new DataExistsCondition<pcentre>(dal), new CenterPk { Code = obj.Center }, "Centre", "Le centre n'existe pas");
        }

        // GetPalettes returns null for a null or empty identifier list. In that case the null test
        // below short-circuits, so the Count access is never reached and a second failure is
        // added.
        var palettes = await GetPalettes(obj.PalettesIdentifiers);

        // Matching counts is the existence check: for example, 3 identifiers with only 2 palettes
        // found adds one failure and skips the year checks.
        if(palettes == null || palettes.Count != obj.PalettesIdentifiers.Count)
        {
            result.AddFailure(new(nameof(obj.Palettes), obj.Palettes, "Toutes les palettes ne peuvent être trouvées"));
        }
        else
        {
            foreach (var palette in palettes)
            {
                // Each palette whose year differs adds its own failure, so several mismatches
                // produce several entries.
                Check(result, Conditions.IsEqualTo(obj.Year), palette.ANNEEV_XX, "Annee", "Le lot et les palettes doivent être de la même année");
            }
        }
    }

    private async Task<IList<pmcupal>?> GetPalettes(IList<string> palettes)
    {
        if(palettes == null || palettes.Count == 0)
        {
            return null;
        }

        var options = new FindOptions();

        options.AddCriterion(Criteria.In("IDTPAL_MP", palettes));

        return await ManagerFactory.GetManager<IPaletteManager>().GetAllAsync(dal, options);
    }
}
