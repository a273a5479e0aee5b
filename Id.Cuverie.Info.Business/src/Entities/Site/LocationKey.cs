using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Entities.Site;

/// <summary>
/// Builds the location primary key from the business code.
/// </summary>
public class LocationKey : AbstractCodeBusinessKey<lieu>
{
    public override IPrimaryKey<lieu> ToPrimaryKey()
    {
        return new LocationPk() { Code = Code };
    }
}
