/*
 * Decides whether the current user may delete a palette, based on the user's harvest workflow
 * profile and the palette's current state. DoValidation builds a profile helper for the current
 * user context. A user with no profile gets a Profile failure. Otherwise the first matching
 * profile among Vignes, Depot and Quai picks the allowed states, and a profile matching none adds
 * no check.
 */
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes;

internal class PaletteDeletionValidator : AbstractAsyncValidator<PaletteInfo>
{
    /// <summary>
    /// Data access handed to the profile lookup on each validation.
    /// </summary>
    ILanteNiaDal dal;

    public PaletteDeletionValidator(ILanteNiaDal dal)
    {
        this.dal = dal;
    }

    protected override async Task DoValidation(
        PaletteInfo obj,
        ValidationResult result,
        CancellationToken cancellationToken = default)
    {

        var helper = new ProfileHelper(dal, UserHelper.CreateUserContext());
        if (await helper.HasProfile())
        {

            // Profiles are tested in this order, so a user matching several is judged by the first
            // match only.
            if (await helper.IsProfile(WorkflowStep.Vignes))
            {
                // Vineyard users may delete a palette in state empty, CRE, ENC, END or PRE, and
                // only while its departure centre is empty. For example, state ENC with a
                // departure centre set fails on CentreDepart.
                Check(result, Conditions.IsIn(
                    new[] { 
                    "", 
                    "CRE", 
                    "ENC", 
                    "END", 
                    "PRE" }),
                    obj.CurrentState,
                    "EtatCourant",
                    "L'état de la palette ne permet pas sa suppression");
                Check(result, Conditions.IsEqualTo(""),
                    obj.DepartureCenter, "CentreDepart",
                    "Le statut de la palette ne permet pas sa suppression");
            }
            else if (await helper.IsProfile(WorkflowStep.Depot))
            {
                // Depot users may delete only in state PRE or ENC.
                Check(result, Conditions.IsIn(
                    new[] { 
                    "PRE", 
                    "ENC" }),
                    obj.CurrentState,
                    "EtatCourant",
                    "L'état de la palette ne permet pas sa suppression");
            }
            else if (await helper.IsProfile(WorkflowStep.Quai))
            {
                // Quay users may delete only palettes in state REC.
                Check(result, Conditions.IsIn(
                    new[] { 
                    "REC",
                     }),
                    obj.CurrentState,
                    "EtatCourant",
                    "L'état de la palette ne permet pas sa suppression");
            }
        }
        else
        {
            result.AddFailure(new("Profile", null, "L'utilisateur n'a pas de profile cueillette"));
        }

    }

}
