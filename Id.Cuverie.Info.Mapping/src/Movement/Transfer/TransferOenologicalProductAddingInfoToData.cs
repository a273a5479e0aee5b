/*
 * Maps TransferOenologicalProductAddingInfo back to its data form only through the inherited
 * AbstractMovementOenologicalProductAddingInfoToData, adding no logic of its own.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Mapping.Movement.Common;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.Transfer;

namespace Id.Cuverie.Info.Mapping.Movement.Transfer
{
    public class TransferOenologicalProductAddingInfoToData
        : AbstractMovementOenologicalProductAddingInfoToData<TransferOenologicalProductAddingInfo>
    {
    }
}
