/*
 * Binds the shared oenological product addition validator to the input/output addition type,
 * passing the data access to its base and adding no rules of its own.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Movement.Common;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Validation;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Validator;

public class IoOenologicalProductAddingInfoValidator : AbstractOenologicalProductAddingInfoValidator<IoOenologicalProductAddingInfo>
{
    public IoOenologicalProductAddingInfoValidator(ILanteNiaDal dal) : base(dal)
    {
    }
}
