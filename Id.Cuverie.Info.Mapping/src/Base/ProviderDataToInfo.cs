using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Mapping.Base;

/// <summary>
/// Mapping d'un tableau vers une information spécifique aux Fournisseurs
/// </summary>
public class ProviderDataToInfo : AbstractTabledDataToInfo<ProviderInfo>
{
    
}
