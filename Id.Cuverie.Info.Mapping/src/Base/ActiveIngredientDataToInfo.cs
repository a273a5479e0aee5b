using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Mapping.Base;


/// <summary>
/// Mapping d'un tableau vers une information spécifique aux principes actifs
/// </summary>
public class ActiveIngredientDataToInfo : AbstractTabledDataToInfo<ActiveIngredientInfo>
{
}
