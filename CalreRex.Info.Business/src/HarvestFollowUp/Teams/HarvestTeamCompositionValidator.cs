/*
 * Validates a harvest team composition and collects each failure into the given result. The year
 * is required and must exist, and when a previous version is supplied it must not change. The team
 * must exist and must pass the check in HarvestTeamRightsHandler. An end time, when one is given,
 * must be later than the start time.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Data;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Data;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;

namespace CalreRex.Info.Business.HarvestFollowUp.Teams;
public class HarvestTeamCompositionValidator : AbstractAsyncValidator<HarvestTeamCompositionInfo>
{

    private readonly IDalApports dal;

    /// <summary>
    /// This is null when validating a new composition; when it is set, the year is compared against
    /// it so that an update cannot move the record to another year.
    /// </summary>
    private readonly HarvestTeamCompositionInfo? previousObj;

    public HarvestTeamCompositionValidator(IDalApports dal, HarvestTeamCompositionInfo previousObj = null)
    {
        this.dal = dal;
        this.previousObj = previousObj;
    }

    protected override async Task DoValidation(HarvestTeamCompositionInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        result.Check(Conditions.IsRequired<string>(), () => obj.HarvestYear, "L'année est obligatoire");

        if (previousObj != null)
        {
            result.Check(Conditions.IsEqualTo(previousObj.HarvestYear), () => obj.HarvestYear, "L'année ne peut pas être modifiée");
        }

        await result.CheckAsync(new DataExistsCondition<pannees>(dal.Dal), new YearPk() { Year = obj.HarvestYear }, "Annee", "L'année n'existe pas");
        await result.CheckAsync(new DataExistsCondition<pequipe>(dal.Dal), new HarvestTeamPk() { Code = obj.HarvestTeam }, nameof(obj.HarvestTeam), "L'équipe n'existe pas");

        var checker = new HarvestTeamRightsHandler(dal);
        if (!await checker.IsTeamAllowed(obj.HarvestTeam))
        {
            result.AddFailure(new ValidationFailure(nameof(obj.HarvestTeam), obj.HarvestTeam, "Vous n'avez pas les droits pour utiliser cette équipe"));
        }

        // The end time is optional, and the comparison is strict, so an end time equal to the
        // start time fails.
        if(obj.EndTime.HasValue)
        {
            result.Check(Conditions.IsGreaterThan(obj.StartTime), () => obj.EndTime.Value, "L'heure de fin doit être supérieure à l'heure de début");
        }
    }
}
