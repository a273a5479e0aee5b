using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Business.Product;

/// <summary>
/// What a product family manages for its products: year (GESANN_FP) and claim (GESREV_FP).
/// </summary>
public class FamilyMgmtSettings
{
    public bool YearManaged { get; }

    public bool ClaimManaged { get; }

    public FamilyMgmtSettings(fampro family)
    {
        YearManaged = MappingTools.StringToBool(family.GESANN_FP);
        ClaimManaged = MappingTools.StringToBool(family.GESREV_FP);
    }
}
