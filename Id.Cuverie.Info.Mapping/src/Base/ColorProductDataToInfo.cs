using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Mapping.Base;

/// <summary>
/// Mapping d'un tableau vers une information sur la couleur Produit
/// </summary>
public class ColorProductDataToInfo : AbstractTabledDataToInfo<ColorProductInfo>
{
}
