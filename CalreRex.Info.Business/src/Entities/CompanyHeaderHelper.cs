/*
 * Attaches to each item the company header detail that is valid on that item's date. ApplyHeaders
 * walks the items and asks GetCompanyHeader for each company code. GetCompanyHeader keeps every
 * loaded header in a dictionary for the life of the helper, so each company is fetched only once.
 */
using CalreRex.Data.Entities.Manager.Entities;
using BriroDor.Base;

namespace CalreRex.Info.Business.Entities;

/// <summary>
/// Aide à l'attribution des entêtes sur les objets
/// </summary>
public class CompanyHeaderHelper(CalreRex.Data.Entities.IDalApports dal)
{
	readonly CalreRex.Data.Entities.IDalApports dal = dal;

	IDictionary<string, CompanyHeader> headers = new Dictionary<string, CompanyHeader>();

	public async Task ApplyHeaders<T>(IEnumerable<T> items, Func<T, string> companyCodeExtractor, Func<T, DateOnly> dateExtractor, Action<T, HeaderDetailRecord> applyAction)
	{
		foreach (var item in items)
		{
			var sociCode = companyCodeExtractor(item);
			var date = dateExtractor(item);
			var header = await GetCompanyHeader(sociCode);
			// Detail is null when no detail period covers the date, and applyAction still receives
			// that null.
			var detail = header.GetDetailAtDate(date);
			applyAction(item, detail);
		}
	}

	async Task<CompanyHeader> GetCompanyHeader(string companyCode)
	{
		CompanyHeader header = null;
		// On a cache miss the manager is called once and its result is stored, even if that result
		// is null.
		if (!headers.TryGetValue(companyCode, out header))
		{
			header = await ManagerFactory.GetManager<ICompanyHeaderManager>().GetCompanyHeader(dal.Dal, companyCode, null);
			headers.Add(companyCode, header);
		}
		return header;
	}
}
