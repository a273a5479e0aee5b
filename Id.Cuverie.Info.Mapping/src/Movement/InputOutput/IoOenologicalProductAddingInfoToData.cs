/*
 * Binds the shared oenological product adding writer to the input/output info type, with no
 * behaviour of its own.
 */
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Mapping;
using Id.Cuverie.Info.Mapping.Movement.Common;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{

    public class IoOenologicalProductAddingInfoToData : AbstractMovementOenologicalProductAddingInfoToData<IoOenologicalProductAddingInfo>
    {
    }
}
