/*
 * Checks a parcel status before it is saved, using the same surface and harvester rules as the
 * advancement check but with no team or percentage rule. Failures are added to the supplied
 * result. The surface rules form one chain, so only the first matching case reports.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;

namespace CalreRex.Info.Business.HarvestFollowUp.Advancement;
class ParcelStatusValidator : AbstractAsyncValidator<ParcelStatusInfo>
{
    private ILanteNiaDal dal;
    public ParcelStatusValidator(ILanteNiaDal dal)
    {
        this.dal = dal;
    }
    protected async override Task DoValidation(ParcelStatusInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        if (!string.IsNullOrEmpty(obj.VinitecaSurfaceIdentifier) && !string.IsNullOrEmpty(obj.SurfaceIdentifier))
        {
            result.AddFailure(new ValidationFailure("surface", null, $"l'état ne peut pas être lié à une surface iDViniteca et une surface calreRex en même temps"));
        }
        else if (string.IsNullOrEmpty(obj.VinitecaSurfaceIdentifier) && string.IsNullOrEmpty(obj.SurfaceIdentifier))
        {
            result.AddFailure(new ValidationFailure("surface", null, $"l'état doit être lié à une surface"));
        }
        else if (!string.IsNullOrEmpty(obj.SurfaceIdentifier) && string.IsNullOrEmpty(obj.Harvester))
        {
            Check(result, Conditions.IsRequired<string>(), obj.Harvester, "Livreur", "Le livreur doit être spécifié pour attacher à une surface calreRex");
        }
        // Any harvester that is given is looked up, even with an iDViniteca surface, where the
        // worker's status lookup does not use it.
        if (!string.IsNullOrEmpty(obj.Harvester))
        {
            await Validation.CheckAsync(result, new DataExistsCondition<ptiersp, uint, IHarvesterManager>(dal)
              , new ThirdPk
              {
                  Code = obj.Harvester
              }
              , "Livreur", "Le livreur n'existe pas");
        }
       
        // The year is checked unconditionally, so every status needs a year that exists.
        await Validation.CheckAsync(result, new DataExistsCondition<pannees>(dal)
        , new YearPk { Year = obj.Year }
        , "Annee", "L'année n'existe pas");
    }
}
