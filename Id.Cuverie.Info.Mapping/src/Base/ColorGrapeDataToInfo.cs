using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Mapping.Base;


/// <summary>
/// Mapping d'un tableau vers une information spécifique à la couleur du Raisin.
/// </summary>
public class ColorGrapeDataToInfo : AbstractTabledDataToInfo<ColorGrapeInfo>
{
    protected override ColorGrapeInfo DoTransformation(tabled source, IMappingContext? context)
    {
        // The generic fields come from the base mapping. Only the print volume is added on top.
        var result = base.DoTransformation(source, context);
        result.BacImpression = source.VOLUME_TA;
        return result;
    }
}
