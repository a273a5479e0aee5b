using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Mapping.Base;

/// <summary>
/// Mapping sur les observations d'inventaires
/// </summary>
public class InventoryObservationDataToInfo : AbstractTabledDataToInfo<InventoryObservationInfo>
{
}
