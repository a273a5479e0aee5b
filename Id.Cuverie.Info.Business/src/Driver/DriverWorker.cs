using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Driver;

/// <summary>
/// Checks the password that drivers give to change a tank-truck activity; it is set in the
/// Cuverie parameters (text of MOC_POICHA, index 01).
/// </summary>
public class DriverWorker
{
	private readonly ILanteNiaDal dal;

	public DriverWorker(ILanteNiaDal dal)
	{
		this.dal = dal;
	}

	public async Task<bool> CheckDriverPassword(string password)
	{
		paramcat param = await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal, "MOC_POICHA", "01");

		return !string.IsNullOrEmpty(param?.VATEXT_PC) && param.VATEXT_PC == password;
	}
}
