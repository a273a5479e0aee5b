/*
 * Validates the deletion of a winery movement. The constructor keeps the data access and the
 * previous movement. DoValidation adds no failure and completes at once, so a deletion always
 * passes this validator.
 */
using BriroDor.Base;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.WineTank;
using Id.Service.Base;
using Id.Cuverie.Model;
using Id.Cuverie.Model.Movement.Winery;
using Id.Common.Extension;
using Id.Common.Validation;
using SystemTextJsonPatch;


using System.Threading.Tasks;
using System.Threading;




namespace Id.Cuverie.Info.Business.Movement.Winery.Validator;

public class WineryMovementInfoDeletionValidator : AbstractAsyncValidator<WineryMovementInfo>
{
    private IDalCuverie dal;
    private WineryMovementInfo previousObject;

    public WineryMovementInfoDeletionValidator(IDalCuverie dal, WineryMovementInfo previousObject)
    {
        this.dal = dal;
        this.previousObject = previousObject;
    }

    /// <summary>
    /// Returning a completed task leaves the result unchanged, whatever the object or token.
    /// </summary>
    protected override Task DoValidation(WineryMovementInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        //Rien à faire
        return Task.CompletedTask;
    }
}
