/*
 * Stores command header records keyed by NUMENR_XX and creates or deletes a whole command with its
 * related rows, using other managers fetched from ManagerFactory. Creation writes the header, then
 * the optional delivery, billing, articles with their duty articles, and components, and flushes
 * the DAL at the end. Deletion matches rows by the IDTCSE_SE identifier and removes dependent rows
 * before the header.
 */
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using BriroDor;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using System.Linq.Dynamic.Core;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks.Command;

public class CommandHeaderManager : AbstractManager<pcstent, uint>, ICommandHeaderManager
{
	public override uint GetKey(pcstent obj)
	{
		// A null object yields key 0.
		return obj?.NUMENR_XX ?? 0;
	}

	public ICommandLoader CreateCommandLoader(ILanteNiaDal dal)
	{
		return new CommandLoader(dal as IEfDal);
	}

    public async Task CreateCommandAsync(ILanteNiaDal dal, FullCommandData data)
    {
		await CreateAsync(dal, data.Header);
        if (data.Delivery != null)
        {
            await ManagerFactory.GetManager<ICommandDeliveryManager>().CreateAsync(dal, data.Delivery);
		}
		if (data.Billing != null)
		{
			await ManagerFactory.GetManager<ICommandFacturationManager>().CreateAsync(dal, data.Billing);
		}
		if (data.Articles != null)
		{
			await ManagerFactory.GetManager<ICommandArticleManager>().CreateAllAsync(dal, data.Articles.Select(x => x.Article).ToList());
			// Articles whose DutyArticles is null are skipped, and the duty lists of all articles
			// are flattened into one batch.
			await ManagerFactory.GetManager<ICommandDutyArticleManager>().CreateAllAsync(dal, data.Articles.Where(x => x.DutyArticles != null).SelectMany(x => x.DutyArticles).ToList());
		}
		if (data.Components != null)
		{
			await ManagerFactory.GetManager<ICommandComponentManager>().CreateAllAsync(dal, data.Components);
		}
        // The single flush comes after every create call above.
        await dal.FlushAsync();
    }

    public async Task DeleteCommandAsync(ILanteNiaDal dal, string identifier)
    {

		await ManagerFactory.GetManager<ICommandComponentManager>().GetQuery(dal)
			.Where(h => h.IDTCSE_SE == identifier)
			.DeleteAsync();

		var articleManager = ManagerFactory.GetManager<ICommandArticleManager>();
		// Duty articles are found through a pcstart row of this command with the same IDTCSA_SA,
		// so this must run before the articles are deleted below; afterwards the subquery would
		// match nothing.
		await ManagerFactory.GetManager<ICommandDutyArticleManager>()
			.GetQuery(dal)
			.Where(d => ((IEfDal)dal).Context.Set<pcstart>().Any(a => a.IDTCSA_SA == d.IDTCSA_SA && a.IDTCSE_SE == identifier))
			.DeleteAsync();
		await articleManager.GetQuery(dal)
			.Where(a => a.IDTCSE_SE == identifier)
			.DeleteAsync();
		await ManagerFactory.GetManager<ICommandDeliveryManager>().GetQuery(dal)
			.Where(d => d.IDTCSE_SE == identifier)
			.DeleteAsync();
		await ManagerFactory.GetManager<ICommandFacturationManager>().GetQuery(dal)
			.Where(b => b.IDTCSE_SE == identifier)
			.DeleteAsync();
		await ManagerFactory.GetManager<ICommandExportManager>().GetQuery(dal)
			.Where(e => e.IDTCSE_SE == identifier)
			.DeleteAsync();
		// The header goes last, after every other row that carries this identifier.
		await ManagerFactory.GetManager<ICommandHeaderManager>().GetQuery(dal)
			.Where(h => h.IDTCSE_SE == identifier)
			.DeleteAsync();

	}
}
