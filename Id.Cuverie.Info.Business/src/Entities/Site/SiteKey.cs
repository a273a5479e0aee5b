using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Entities.Site;

/// <summary>
/// Builds the site primary key from the business code.
/// </summary>
public class SiteKey : AbstractCodeBusinessKey<site>
{
    public override IPrimaryKey<site> ToPrimaryKey()
    {
        return new SitePk() { Code = Code };
    }
}
