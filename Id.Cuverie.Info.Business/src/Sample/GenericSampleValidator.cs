/*
 * Validates a freely imported generic sample against the database, adding a failure to the shared
 * result for each reference that does not resolve. The analysis code is always looked up. The
 * batch or movement number, the sample number and the analysed tank are checked only when present
 * and in a recognised shape. Lookups use the stored DAL, mostly through existence conditions, and
 * through the movement operation manager for a movement-and-operation pair.
 */
using System.Threading;
using System.Threading.Tasks;

using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;

namespace Id.Cuverie.Info.Business.Sample;

/// <summary>
/// Validateur des donnees d'echantillon librement importes.
/// Utilise les managers pour requeter la base
/// </summary>
/// <param name="dal">Dal</param>
public class GenericSampleValidator(ILanteNiaDal dal) : AbstractAsyncValidator<Model.Sample.GenericSample>
{
    private readonly ILanteNiaDal dal = dal;

    /// <inheritdoc/>
    protected async override Task DoValidation(Model.Sample.GenericSample obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        IMovementOperationManager movementOperationManager = ManagerFactory.GetManager<IMovementOperationManager>();

        // Failures accumulate rather than stopping validation, so the later checks still run when
        // obj is null, which is why every member is read through ?.
        Check(result, Conditions.IsNotNull<Model.Sample.GenericSample>(), obj, "GenericSample", "L'objet GenericSample ne peut pas être null");
        await CheckAsync(result, new DataExistsCondition<anatyp>(this.dal), new SampleTypePk { Code = obj?.CodAna }, "CodAna", "Le code d'analyse n'existe pas");

        // A NumFic starting with "M" is treated as a movement number and anything else as a sample
        // batch. A null obj or NumFic makes the test null, which ?? true sends into the batch
        // branch, where the empty-string check then skips it. Example: "M42" is looked up in
        // mvtent, "L42" in anaelot.
        if (!obj?.NumFic?.StartsWith("M") ?? true)
        {
            if (!string.IsNullOrEmpty(obj?.NumFic))
            {
                await CheckAsync(result, new DataExistsCondition<anaelot>(this.dal), new SampleBatchPk { Identifier = obj?.NumFic }, "NumFic", "Le lot d'echantillons n'existe pas");
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(obj?.NumFic))
            {
                await CheckAsync(result, new DataExistsCondition<mvtent>(this.dal), new MovementPk { Identifier = obj?.NumFic }, "NumFic", "Le mouvement n'existe pas");
            }
        }
        if (!string.IsNullOrEmpty(obj?.NumEch) && obj?.NumEch?.Length == 10)
        {
            await CheckAsync(result, new DataExistsCondition<anaeche>(this.dal), new SampleHeaderPk { Identifier = obj?.NumEch }, "NumEch", "Le numero d'echantillon n'existe pas");
        }
        // A 13-character NumEch is split into a 10-character movement number and an operation
        // number made of the two characters at indexes 11 and 12; the character at index 10 is not
        // read. Example: "ABCDEFGHIJ-07" checks movement "ABCDEFGHIJ" with operation "07". Lengths
        // other than 10 or 13 get no NumEch check.
        if (obj?.NumEch?.Length == 13)
        {
            if (!movementOperationManager.CheckIfExists(dal, new MovementOperationPk() { MovementNumber = obj?.NumEch[..10], OperationNumber = obj?.NumEch.Substring(11, 2) }))
            {
                result.AddFailure(new ValidationFailure("NumEch", obj?.NumEch, $"Le numéro de mouvement {obj?.NumEch[..10]} combiné au compartiment {obj?.NumEch.Substring(11, 2)} n'existent pas."));
            }
        }
        if (!string.IsNullOrEmpty(obj?.CuvAna))
        {
            await CheckAsync(result, new DataExistsCondition<cuve>(this.dal), new TankPk { Code = obj?.CuvAna }, "CuvAna", "La cuve n'existe pas");
        }
    }
}
