/*
 * Finds a third party's default bank account in pbnqtie. The tiers type chooses which specific
 * default flag counts alongside the general DEFTIE_BQ flag. The model and buyer-group filters
 * accept either the given value or an empty one. Sort orders then decide which match
 * FirstOrDefaultAsync returns.
 */
using Id.Common.Query.Criteria;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Sort;

namespace CalreRex.Info.Business.Entities;

public class ThirdHelper(ILanteNiaDal dal)
{
	public async Task<pbnqtie?> FindDefaultAccount(string codeTiers, string typeTiers = "", string modele = "", string grpAcheteur = "")
	{
		// Retrieve the manager
		var manager = ManagerFactory.GetManager<IThirdBankAccountManager>();
		var findOption = new FindOptions();
		var criterions = new List<IQueryCriterion>();
		SortInstruction[] sorts = new SortInstruction[1];

		findOption.AddCriterion([Criteria.Equals("CODTIE_TI", codeTiers)]);

		switch (typeTiers)
		{
			// For example, "L" keeps rows flagged DEFLIV_BQ or DEFTIE_BQ and orders them on
			// DEFLIV_BQ.
			case "L":
				criterions.Add(Criteria.Equals(nameof(pbnqtie.DEFLIV_BQ), true));
				criterions.Add(Criteria.Equals(nameof(pbnqtie.DEFTIE_BQ), true));
				findOption.AddCriterion([Criteria.Or(criterions)]);
				sorts[0] = new SortInstruction(nameof(pbnqtie.DEFLIV_BQ), true);
				findOption.AddToOrderBy(sorts);
				break;
			case "P":
				criterions.Add(Criteria.Equals(nameof(pbnqtie.DEFPRE_BQ), true));
				criterions.Add(Criteria.Equals(nameof(pbnqtie.DEFTIE_BQ), true));
				findOption.AddCriterion([Criteria.Or(criterions)]);
				sorts[0] = new SortInstruction(nameof(pbnqtie.DEFPRE_BQ), true);
				findOption.AddToOrderBy(sorts);
				break;
			case "D":
				criterions.Add(Criteria.Equals(nameof(pbnqtie.DEFDST_BQ), true));
				criterions.Add(Criteria.Equals(nameof(pbnqtie.DEFTIE_BQ), true));
				findOption.AddCriterion([Criteria.Or(criterions)]);
				sorts[0] = new SortInstruction(nameof(pbnqtie.DEFDST_BQ), true);
				findOption.AddToOrderBy(sorts);
				break;
			case "C":
				criterions.Add(Criteria.Equals(nameof(pbnqtie.DEFCOU_BQ), true));
				criterions.Add(Criteria.Equals(nameof(pbnqtie.DEFTIE_BQ), true));
				findOption.AddCriterion([Criteria.Or(criterions)]);
				sorts[0] = new SortInstruction(nameof(pbnqtie.DEFCOU_BQ), true);
				findOption.AddToOrderBy(sorts);
				break;
			// Any other type, including the empty default, requires only DEFTIE_BQ and adds no
			// ordering here.
			default:
				findOption.AddCriterion([Criteria.Equals(nameof(pbnqtie.DEFTIE_BQ), true)]);
				break;
		}

		// Rows whose model or buyer group is empty match any requested value, so they work as
		// fallbacks.
		findOption.AddCriterion([Criteria.In("CODMOD_MF", new List<string>() { modele, "", })]);
		findOption.AddCriterion([Criteria.In("CODRGA_RA", new List<string>() { grpAcheteur, "" })]);
		// Array.Resize allocates a new array, so overwriting both slots does not alter the
		// type-specific order already handed to AddToOrderBy.
		Array.Resize(ref sorts, 2);
		sorts[0] = new SortInstruction(nameof(pbnqtie.CODMOD_MF), true);
		sorts[1] = new SortInstruction(nameof(pbnqtie.CODRGA_RA), true);
		findOption.AddToOrderBy(sorts);

		// The result is null when no row matches.
		return await manager.GetQuery(dal, findOption).FirstOrDefaultAsync();
	}
}
