using System;
using System.Collections.Generic;
using System.Linq;

using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;

using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Stocks;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Counter
{
	/// <summary>
	/// Fournisseur de valeurs pour un compteur de stocks.
	/// </summary>
	public class StockCounterProvider : ICounterProvider
	{
		private readonly IDalApports dal;
		private readonly string type;
		private readonly string societe;
		/// <summary>
		/// Null until Initialize runs; Next refuses to work before that.
		/// </summary>
		private CounterDefinition counter;
		private StockCounterProvider providerDelegate;

		/// <summary>
		/// Construit un compteur de stock.
		/// </summary>
		/// <param name="dal">Le fournisseur de données.</param>
		/// <param name="type">Le type de compteur.</param>
		/// <param name="societe">La société</param>
		public StockCounterProvider(IDalApports dal, string type, string societe)
		{
			this.dal = dal;
			this.type = type;
			this.societe = societe;
		}

		/// <summary>
		/// Initialise le compteur de stock.
		/// </summary>
		/// <returns></returns>
		public async Task Initialize()
		{
			await LoadDefinition();
		}

		/// <summary>
		/// Calcule la prochaine valeur du compteur.
		/// </summary>
		/// <returns>La valeur générée.</returns>
		public async Task<string> Next()
		{
			if (counter == null)
			{
				throw new InvalidOperationException("Counter has not been initialized");
			}

			string result = null;
			// A type with a reference code delegates numbering to the referenced type and adds no
			// prefix of its own.
			if (String.IsNullOrEmpty(counter.Counter.CODREF_CS))
			{
				var prefix = ComputePrefixes();
				var value = await GetNextValue();
				result = prefix + value;
			}
			else
			{
				result = await providerDelegate.Next();
			}
			return result;
		}

		private async Task<string> GetNextValue()
		{
			var manager = ManagerFactory.GetManager<IStockCounterManager>();
			var condition = CreateCondition();
			// The rows are read with a lock so that concurrent callers do not receive the same
			// value.
			var counters = await manager.GetQuery(dal.Dal, condition).Lock().ToListAsync();

			int newValue = 0;
			// With no stored row the counter starts at 1 and is created; otherwise the first
			// matching row is incremented.
			if (counters == null || counters.Count == 0)
			{
				pcptstk cpt = new pcptstk();
				cpt.CODTYP_CS = type;
				// The company is stored on the row only when the type is per company, matching the
				// filter in CreateCondition.
				if (counter.Counter.POSSOC_CS > 0)
				{
					cpt.CODSOC_SO = societe;
				}
				cpt.VALCPT_CS = 1;

				await manager.CreateAsync(dal.Dal, cpt);
				newValue = 1;
			}
			else
			{
				pcptstk cpt = counters[0];
				cpt.VALCPT_CS++;

				await manager.UpdateAsync(dal.Dal, cpt);
				newValue = cpt.VALCPT_CS;
			}

			// On complète le bord gauche du numéro avec des zéros
			string result = newValue.ToString().PadLeft((int)counter.Counter.TAINUM_CS, '0');

			return result;
		}

		private FindOptions CreateCondition()
		{
			var options = new FindOptions();

			options.AddCriterion(
				Criteria.Equals(nameof(pcptstk.CODTYP_CS), type)
			);

			// Not singleton per company
			if (counter.Counter.POSSOC_CS>0)
			{
				options.AddCriterion(
					Criteria.Equals(nameof(pcptstk.CODSOC_SO), societe)
				);
			}

			return options;
		}

		private string ComputePrefixes() 
		{
			string result = "";

			foreach (var st in counter.Prefixes)
			{
				if (st == "SOC")
				{
					// A size of zero adds the company code unpadded; otherwise it is left-padded
					// with zeros, e.g. 12 with a size of 4 gives 0012.
					if (counter.Counter.TAISOC_CS == 0)
					{
						result += societe;
					}
					else
					{
						result += societe.PadLeft((int)counter.Counter.TAISOC_CS, '0');
					}
				}
			}

			return result;
		}

		private async Task LoadDefinition()
		{
			var managerType = ManagerFactory.GetManager<IStockCounterTypeManager>();
			counter = new CounterDefinition();

			counter.Counter = await managerType.GetByCode(dal.Dal, new StockCounterTypePk() { Code = type }).GetObjectAsync();

			// The delegate is built and initialised here, so Next can call it without checks.
			if (!String.IsNullOrEmpty(counter.Counter.CODREF_CS))
			{
				providerDelegate = new StockCounterProvider(dal, counter.Counter.CODREF_CS, societe);
				await providerDelegate.Initialize();
			}
			else
			{
				providerDelegate = null;
				// The list is empty here, so only a POSSOC_CS of 1 (position 0) adds the company
				// prefix; any other value adds none.
				counter.AddPrefix("SOC", (int)(counter.Counter.POSSOC_CS - 1));
			}
		}
	}


	/// <summary>
	/// Un compteur de stock.
	/// </summary>
	class CounterDefinition
	{

		public ptypcsk Counter { get; set; }

		public IList<string> Prefixes { get; set; }

		public CounterDefinition()
		{
			Prefixes = new List<string>();
		}

		/// <summary>
		/// Position 0 appends, a position strictly inside the list inserts, and anything else is
		/// ignored.
		/// </summary>
		public void AddPrefix(string kind, int position = -1)
		{
			if (position > 0 && position < Prefixes.Count)
			{
				Prefixes.Insert(position, kind);
			}
			else if (position == 0)
			{
				Prefixes.Add(kind);
			}
		}

	}
}
