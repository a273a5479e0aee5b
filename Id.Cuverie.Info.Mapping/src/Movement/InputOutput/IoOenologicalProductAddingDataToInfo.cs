/*
 * Binds the shared oenological product adding reader to the input/output info type, with no
 * behaviour of its own.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Mapping.Movement.Common;
using Id.Cuverie.Model.Movement.InputOutput;

namespace Id.Cuverie.Info.Mapping.Movement.InputOutput
{

    public class IoOenologicalProductAddingDataToInfo : AbstractMovementOenologicalProductAddingDataToInfo<IoOenologicalProductAddingInfo>
    {
    }
}
