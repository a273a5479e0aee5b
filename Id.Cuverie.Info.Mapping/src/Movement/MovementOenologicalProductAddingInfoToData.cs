/*
 * Binds the shared oenological product adding info-to-data mapping to
 * MovementOenologicalProductAddingInfo; all behaviour comes from the base class.
 */
using Id.Cuverie.Info.Mapping.Movement.Common;

namespace Id.Cuverie.Info.Mapping.Movement;

public class MovementOenologicalProductAddingInfoToData : AbstractMovementOenologicalProductAddingInfoToData<Model.Movement.MovementOenologicalProductAddingInfo>
{
}
