/*
 * Declares stock queries that return lists of HarvesterStockInfo. The duties and physical queries
 * require a societe and take optional depot, article and break filters, while Find takes all its
 * criteria in a FindStocksModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Stocks;
using Id.Service.Base;

namespace CalreRex.Info.Service.Stocks;

public interface IStockServices : IService
{
	/// <summary>
	/// Only this query also accepts a livreur filter. Optional filters that are left out default to
	/// null.
	/// </summary>
	Task<IList<HarvesterStockInfo>> GetDuties(string societe, string? depot = null, string? livreur = null, string? article = null, IList<StockStateBreak>? breaks = null);

	Task<IList<HarvesterStockInfo>> GetPhysical(string societe, string? depot = null, string? article = null, IList<StockStateBreak>? breaks = null);

	Task<IList<HarvesterStockInfo>> Find(FindStocksModel model);
}
