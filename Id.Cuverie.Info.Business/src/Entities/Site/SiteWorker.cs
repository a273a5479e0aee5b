using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Site;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Entities.Site;

/// <summary>
/// Reads sites as SiteInfo.
/// </summary>
public class SiteWorker(IDalCuverie dal) : BasicDataReader<SiteInfo, site, uint>(dal)
{
}
