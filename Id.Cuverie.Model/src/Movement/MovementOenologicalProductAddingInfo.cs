/*
 * Names the movement form of an oenological product addition; all members come from the abstract
 * base.
 */
using Id.Cuverie.Model.Movement.Common;

namespace Id.Cuverie.Model.Movement;

public class MovementOenologicalProductAddingInfo : AbstractOenologicalProductAddingInfo
{
}
