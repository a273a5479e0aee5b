using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model.Movement.InputOutput;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Common.Validation;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Validator
{
	/// <summary>
	/// Decides whether a movement may be deleted. Rules apply only when the press centre is active;
	/// otherwise no failure is ever added.
	/// </summary>
	public class IoMovementDeletionValidator : AbstractAsyncValidator<IoMovementInfo>
    {
        protected IDalCuverie dal;
        /// <summary>
        /// Stored at construction but not read by the validation.
        /// </summary>
        IoMovementInfo previousObject;

        public IoMovementDeletionValidator(IDalCuverie dal,IoMovementInfo previousObject)
        {
            this.dal = dal;
            this.previousObject = previousObject;
        }

        protected override async Task DoValidation(IoMovementInfo obj, ValidationResult result, CancellationToken cancellationToken=default)
        {
            UserContext context = UserHelper.CreateUserContext();

            bool pressingCenterMudPumping = false;

            //
            // Si le centre de pressurage est actif,
            //    la vérification des cuves se fait en fonction des plan de chargements lorsqu'il s'agit d'un dépotage
            //
            PressCenterParameters pressCenterParameters = await context.Parameters.GetPressCenterParameters();
            if (obj.MovementKind == IoMovementKind.BelonUnloading)    // Depotage
            {
                // The tank check applies only to transfers made while the press centre is active.
                pressingCenterMudPumping = pressCenterParameters.IsActive;
            }
                        
            //----------------------------
            // Contexte du centre de pressurage
            if (pressCenterParameters.IsActive)
            {
                // A user level above Administrator is refused deletion; a level equal to or below
                // it passes.
                if (context.Level > UserLevel.Administrator)
                {
                    result.AddFailure(new ValidationFailure("Contexte centre de pressurage", null, "Vous n'êtes pas autorisé(e) à supprimer des mouvements.", FailureLevel.Error));
                }

                //
                // Si la vérification est dédiée au centre de pressurage,
                // on vérifie l'existence de plan de charges et de sortie de cuve associées aux cuves du document
                //
                if (pressingCenterMudPumping)
                {
                    // Any tank in the document that already has a loading plan or a must outlet
                    // blocks the deletion.
                    IList<string> tanks = await IoMovementHelper.GetNonUpdatableTanks(this.dal,obj);
                    if (tanks.Count()>0)
                    {
                        result.AddFailure(new ValidationFailure("", null, "Il existe des plans de chargement et/ou des sorties de moûts pour les cuves du document.", FailureLevel.Error));
                    }
                }
            }
        }
    }
}
