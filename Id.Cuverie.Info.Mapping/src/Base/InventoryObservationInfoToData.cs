using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Mapping.Base;

/// <summary>
/// Mapping du domaine d'observation d'inventaire depuis le domaine vers le modèle ORM
/// </summary>
public class InventoryObservationInfoToData : AbstractTabledInfoToData<InventoryObservationInfo>
{
    protected override void HandleSpecificFields(InventoryObservationInfo source, tabled result, IMappingContext? context)
    {
        // Every inventory observation row goes into this fixed table code, whatever value it had
        // before.
        result.CODTAB_TB = "INVOBS";
    }
}
