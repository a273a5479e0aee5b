/*
 * Reads wine composition rows and either lists them or totals their percentages by chosen break
 * criteria. GetAll and Aggregate both start from CreateQuery, which adds the caller's filters, a
 * floor of 0.01 on POURCE_CV, and an optional join on tanks. Aggregate builds Dynamic LINQ group
 * and select strings from the break list through GetGroupBy, GetSelect and GetFieldName. It then
 * maps each group back into a compoc whose break fields are set only when that break was
 * requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;

using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities.Manager.Composition;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Composition
{
	public class ClassicCompositionManager : AbstractManager<compoc, System.UInt32>,
	                                         IClassicCompositionManager
	{
		public async Task<IList<compoc>> GetAll(ILanteNiaDal dal, CompositionCriteria criteria)
		{
			var query = CreateQuery(dal, criteria);

			return await query.ToListAsync();
		}

		/// <summary>
		/// Turns each filled-in criterion into one find criterion. A null criteria, empty strings
		/// and a missing minimum percent add nothing, so the options then filter nothing.
		/// </summary>
		private FindOptions CreateBasicOptions(CompositionCriteria criteria)
		{
			var options = new FindOptions();

			if (criteria != null)
			{
				if (!string.IsNullOrEmpty(criteria.CompoType))
				{
					options.AddCriterion(Criteria.Equals("REFTMP_CV", criteria.CompoType));
				}

				if (!string.IsNullOrEmpty(criteria.Product))
				{
					options.AddCriterion(Criteria.Equals("CODPRO_PR", criteria.Product));
				}

				if (criteria.MininumPourcent.HasValue)
				{
					options.AddCriterion(Criteria.GreaterOrEquals("POURCE_CV", criteria.MininumPourcent));
				}
			}

			return options;
		}

		private IQueryable<compoc> CreateQuery(ILanteNiaDal dal, CompositionCriteria criteria)
		{
			// The cast requires the DAL to implement IEfDal, because the tank join needs its EF
			// context; any other DAL throws InvalidCastException here.
			var efDal = (IEfDal)dal;

			var options = CreateBasicOptions(criteria);

			// Un critère pour supprimer les 0
			options.AddCriterion(Criteria.GreaterOrEquals("POURCE_CV", 0.01));

			// The query is built from the options before the tank filter is applied to it, so the
			// caller's filters and the 0.01 floor always hold.
			var queryable = this.CreateQueryable(dal, options, true);

			if (criteria?.Tanks != null && criteria.Tanks.Count > 0)
			{
				// Jointure avec les cuves pour connaître le produit dans la cuve
				// Seules les compositions en cuve sont traitées.
				// Les compositions d'offre ou de produit fini sont ignorées.
				var cuves = efDal.Context.Set<cuve>();
				// The Any subquery keeps a composition only if some tank in the list holds its
				// product. For example, Tanks ["C1"] keeps only the products found in tank C1.
				queryable = queryable
					.Where(comp => cuves.Any(c => c.CODPRO_PR == comp.CODPRO_PR
						&& criteria.Tanks.Contains(c.CODCUV_CU)));
			}

			return queryable;
		}

		public override uint GetKey(compoc obj)
		{
			// A null entity maps to key 0.
			return obj != null ? obj.NUMENR_XX : 0;
		}

		public async Task<IList<compoc>> Aggregate(ILanteNiaDal dal, CompositionCriteria criteria, IList<BreakCriteria> breaks)
		{
			var query = CreateQuery(dal, criteria);

			IList<compoc> result = new List<compoc>();

			// For breaks [Product, Year], this gives "new(CODPRO_PR, ANNEEV_PL)". The select built
			// next is "new(it.Key.CODPRO_PR as CODPRO_PR, it.Key.ANNEEV_PL as ANNEEV_PL,
			// SUM(POURCE_CV) as Pourcent)".
			var groupBy = "new(" + GetGroupBy(breaks) + ")";
			var select = "new(" + GetSelect(breaks) + ", SUM(POURCE_CV) as Pourcent)";
			var listBreakStatus = GetBreakStatuses(breaks);

			var dynResult = await query
				.GroupBy(groupBy, "it")
				.Select(select)
				.ToDynamicListAsync();

			// Each dynamic item exposes the aliases from GetSelect, which match the compoc
			// property names. A field is read only when its break was requested, since the other
			// fields do not exist on the item.
			foreach (var item in dynResult)
			{
				// Pourcent is the summed percentage of every composition row in the group.
				var comp = new compoc { POURCE_CV = item.Pourcent };

				if (listBreakStatus[(int)BreakCriteria.Product])
				{
					comp.CODPRO_PR = item.CODPRO_PR;
				}

				if (listBreakStatus[(int)BreakCriteria.PressType])
				{
					comp.TYPTIE_TI = item.TYPTIE_TI;
				}

				if (listBreakStatus[(int)BreakCriteria.Press])
				{
					comp.CODTIE_TI = item.CODTIE_TI;
				}

				if (listBreakStatus[(int)BreakCriteria.MasterFamily])
				{
					comp.CODGFC_GF = item.CODGFC_GF;
				}

				if (listBreakStatus[(int)BreakCriteria.Family])
				{
					comp.CODFCR_FC = item.CODFCR_FC;
				}

				if (listBreakStatus[(int)BreakCriteria.Region])
				{
					comp.CODREG_RE = item.CODREG_RE;
				}

				if (listBreakStatus[(int)BreakCriteria.Vineyard])
				{
					comp.CODCRU_CR = item.CODCRU_CR;
				}

				if (listBreakStatus[(int)BreakCriteria.Grape])
				{
					comp.CODCEP_CE = item.CODCEP_CE;
				}

				if (listBreakStatus[(int)BreakCriteria.GrapeColor])
				{
					comp.COULEU_CE = item.COULEU_CE;
				}

				if (listBreakStatus[(int)BreakCriteria.Splitting])
				{
					comp.CODTFR_FT = item.CODTFR_FT;
				}

				if (listBreakStatus[(int)BreakCriteria.Origin])
				{
					comp.CODORI_OG = item.CODORI_OG;
				}

				if (listBreakStatus[(int)BreakCriteria.Year])
				{
					comp.ANNEEV_PL = item.ANNEEV_PL;
				}

				if (listBreakStatus[(int)BreakCriteria.Choice])
				{
					comp.TYPMAR_PL = item.TYPMAR_PL;
				}

				if (listBreakStatus[(int)BreakCriteria.Marc])
				{
					comp.NOMARC_MC = item.NOMARC_MC;
				}

				if (listBreakStatus[(int)BreakCriteria.Claim])
				{
					comp.CODREV_RV = item.CODREV_RV;
				}

				result.Add(comp);
			}

			return result;
		}

		private bool[] GetBreakStatuses(IList<BreakCriteria> breaks)
		{
			// Each flag is stored at the enum's integer value, so the enum values must run from 0
			// to count minus 1. Otherwise the indexing here and in Aggregate goes out of range.
			var values = System.Enum.GetValues(typeof(BreakCriteria)).Cast<BreakCriteria>();
			var count = values.Count();

			var result = new bool[count];

			foreach (var val in values)
			{
				result[(int)val] = breaks.Contains(val);
			}

			return result;
		}

		private string GetSelect(IList<BreakCriteria> breaks)
		{
			var select = "";

			if (breaks != null)
			{
				for (var i = 0; i < breaks.Count; i++)
				{
					if (select != "")
					{
						select += ", ";
					}

					select += $"{GetFieldName(breaks[i], "it.Key.")} as {GetFieldName(breaks[i], "")}";
				}
			}

			return select;
		}

		/// <summary>
		/// Maps a break to its compoc property name with the prefix in front. A value with no case
		/// yields an empty string, and the prefix is not added.
		/// </summary>
		private string GetFieldName(BreakCriteria breakCriteria, string prefix)
		{
			var strField = "";

			switch (breakCriteria)
			{
				case BreakCriteria.Product:
					strField = prefix + nameof(compoc.CODPRO_PR);
					break;
				case BreakCriteria.Press:
					strField = prefix + nameof(compoc.CODTIE_TI);
					break;
				case BreakCriteria.PressType:
					strField = prefix + nameof(compoc.TYPTIE_TI);
					break;
				case BreakCriteria.Origin:
					strField = prefix + nameof(compoc.CODORI_OG);
					break;
				case BreakCriteria.MasterFamily:
					strField = prefix + nameof(compoc.CODGFC_GF);
					break;
				case BreakCriteria.Family:
					strField = prefix + nameof(compoc.CODFCR_FC);
					break;
				case BreakCriteria.Region:
					strField = prefix + nameof(compoc.CODREG_RE);
					break;
				case BreakCriteria.Vineyard:
					strField = prefix + nameof(compoc.CODCRU_CR);
					break;
				case BreakCriteria.Grape:
					strField = prefix + nameof(compoc.CODCEP_CE);
					break;
				case BreakCriteria.GrapeColor:
					strField = prefix + nameof(compoc.COULEU_CE);
					break;
				case BreakCriteria.Splitting:
					strField = prefix + nameof(compoc.CODTFR_FT);
					break;
				case BreakCriteria.Year:
					strField = prefix + nameof(compoc.ANNEEV_PL);
					break;
				case BreakCriteria.Choice:
					strField = prefix + nameof(compoc.TYPMAR_PL);
					break;
				case BreakCriteria.Marc:
					strField = prefix + nameof(compoc.NOMARC_MC);
					break;
				case BreakCriteria.Claim:
					strField = prefix + nameof(compoc.CODREV_RV);
					break;
			}

			return strField;
		}

		/// <summary>
		/// Order follows the break list, so the group key fields appear in the same order as the
		/// select built by GetSelect.
		/// </summary>
		private string GetGroupBy(IList<BreakCriteria> breaks)
		{
			var select = "";

			if (breaks != null)
			{
				for (var i = 0; i < breaks.Count; i++)
				{
					if (select != "")
					{
						select += ", ";
					}

					select += $"{GetFieldName(breaks[i], "")}";
				}
			}

			return select;
		}
	}
}
