/*
 * Binds the shared oenological product adding data-to-info mapping to
 * MovementOenologicalProductAddingInfo; all behaviour comes from the base class.
 */
using Id.Cuverie.Info.Mapping.Movement.Common;

namespace Id.Cuverie.Info.Mapping.Movement;

public class MovementOenologicalProductAddingDataToInfo : AbstractMovementOenologicalProductAddingDataToInfo<Model.Movement.MovementOenologicalProductAddingInfo>
{
}
