/*
 * Validates a Memo asynchronously. A null memo is reported as missing. For any memo type other
 * than "C", the movement number must be given, and a movement with that number must exist
 * according to the data access passed in at construction.
 */
using System.Threading;
using System.Threading.Tasks;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;

namespace Id.Cuverie.Info.Business.Movement;

public class MemoValidator : AbstractAsyncValidator<Memo>
{
    protected ILanteNiaDal dal;

    public MemoValidator(ILanteNiaDal dal)
    {
        this.dal = dal;
    }

    protected override async Task DoValidation(Memo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Check(result, Conditions.IsRequired<Memo>(), obj, "Memo", "L'objet mémo est null.");
        // Le numéro de mouvement doit être fourni pour les autres types de mémos que 'C'. 
        if (obj?.MemoType != "C")
        {
            // With a null memo, MemoType is null and not "C", so this branch runs and MvtId is
            // also reported missing.
            Check(result, Conditions.IsRequired<string>(), obj?.MvtId, "MvtId", "Le numéro de mouvement doit être fourni pour un mémo de type différent de 'C'.");
            await CheckAsync(result, 
                new DataExistsCondition<mvtent>(dal), 
                new MovementPk { Identifier = obj?.MvtId }, 
                "MvtId", $"Mouvement {obj?.MvtId} non trouvé en base.");
        }
    }
}
