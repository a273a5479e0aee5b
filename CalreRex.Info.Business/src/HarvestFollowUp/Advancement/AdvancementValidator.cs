/*
 * Checks an advancement record before it is saved and adds failures to the supplied result instead
 * of throwing. The surface rules form one chain, so only the first matching case reports. The
 * harvester, team, year and percentage checks run independently after that chain, so one call can
 * collect several failures.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Exceptions.Data;
using Id.Common.Exceptions.RuleViolation;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Helper;
using BriroDor.Validation;

namespace CalreRex.Info.Business.HarvestFollowUp.Advancement;
class AdvancementValidator : AbstractAsyncValidator<AdvancementInfo>
{
    private ILanteNiaDal dal;
    public AdvancementValidator(ILanteNiaDal dal)
    {
        this.dal = dal;
    }
    /// <summary>
    /// Exactly one of the two surface identifiers must be set, and null counts the same as empty
    /// here. A calreRex surface also needs a harvester, while an iDViniteca surface does not.
    /// </summary>
    protected async override Task DoValidation(AdvancementInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        if (!string.IsNullOrEmpty(obj.VinitecaSurfaceIdentifier) && !string.IsNullOrEmpty(obj.SurfaceIdentifier))
        {
            result.AddFailure(new ValidationFailure("surface", null, $"l'avancement ne peut pas être lié à une surface iDViniteca et une surface calreRex en même temps"));
        }
        else if(string.IsNullOrEmpty(obj.VinitecaSurfaceIdentifier) && string.IsNullOrEmpty(obj.SurfaceIdentifier))
        {
            result.AddFailure(new ValidationFailure("surface", null, $"l'avancement doit être lié à une surface"));
        }
        else if (!string.IsNullOrEmpty(obj.SurfaceIdentifier) && string.IsNullOrEmpty(obj.Harvester))
        {
            // This branch is reached only when Harvester is empty, so the required check runs on
            // the empty value and reports under Livreur.
            Check(result, Conditions.IsRequired<string>(), obj.Harvester, "Livreur", "Le livreur doit être spécifié pour attacher à une surface calreRex");
        }
        // Any harvester that is given is looked up, whichever kind of surface is used.
        if (!string.IsNullOrEmpty(obj.Harvester))
        {
          await  Validation.CheckAsync(result, new DataExistsCondition<ptiersp, uint, IHarvesterManager>(dal)
            , new ThirdPk
            {
                Code = obj.Harvester
            }
            , "Livreur", "Le livreur n'existe pas");
        }
        // The team is optional and is looked up only when it is supplied.
        if(!string.IsNullOrEmpty(obj.HarvestTeam))
        {

           await Validation.CheckAsync(result, new DataExistsCondition<pequipe>(dal)
            , new Data.Entities.Manager.Harvest.Data.HarvestTeamPk
            {
                Code = obj.HarvestTeam
            }
            , "Equipe", "L'équipe n'existe pas");

        }
        // The year is always checked for existence, with no presence test first.
        await Validation.CheckAsync(result, new DataExistsCondition<pannees>(dal)
        , new YearPk { Year = obj.Year }
        , "Annee", "L'année n'existe pas");
        // Both bounds are inclusive, so 0 and 100 pass and 100.5 fails. The worker rounds only
        // after this check, so 99.99999 passes here and is stored as 100.
        Check(result, Conditions.AndCombine( Conditions.IsGreaterOrEqualTo(0.0), Conditions.IsLessOrEqualTo(100.0)), obj.Advancement, "Avancement", $"L'avancement doit être compris entre 0 et 100");
    }
}
