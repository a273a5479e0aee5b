using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Site;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Entities.Site;

/// <summary>
/// Reads locations (lieu) as LocationInfo.
/// </summary>
public class LocationWorker(IDalCuverie dal) : BasicDataReader<LocationInfo, lieu, uint>(dal)
{
}
