/*
 * Rebuilds the cumulative surface rows of type "RL" for one year, optionally narrowed to one
 * company and a set of harvesters. It deletes the matching rows, recreates them from the surface
 * sums with committed area at zero, then adds committed area from the commitment line sums and
 * saves them again. If the "FAC" module is active, it then resets and recomputes the committed
 * surface on the contracts of paying companies. The rows must exist before the commitment pass,
 * because each commitment sum is added onto a row already in the list.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Parameters;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;



namespace CalreRex.Info.Business.Surfaces;


internal class SurfacesCumulativeHelper
{
	/// <summary>
	/// Supplies the data handle passed to every manager call and the tenant used for the module
	/// check.
	/// </summary>
	private IDalApports dal;

	public SurfacesCumulativeHelper(IDalApports dal)
	{
		this.dal = dal;
	}

	/// <summary>
	/// A null or empty company and a null or empty harvester list each remove that filter.
	/// </summary>
	public async Task ComputeSumUp(string year, string? company = null, IList<string>? harvesters = null)
	{
		var findOptions = new FindOptions();
		// These filters match the arguments later given to GetSumUps, so the rows deleted are the
		// ones rebuilt.
		findOptions.AddCriterion(Criteria.Equals(PsurfcuFields.ANNEEV_XX, year));
		if (!string.IsNullOrEmpty(company))
		{
			findOptions.AddCriterion(Criteria.Equals(PsurfcuFields.CODSOC_SO, company));
		}
		if (harvesters != null && harvesters.Count > 0)
		{
			findOptions.AddCriterion(Criteria.In(PsurfcuFields.CODTIE_TI, harvesters));
		}
		var surfaceSumUpManager = ManagerFactory.GetManager<ISurfaceSumUpManager>();
		await surfaceSumUpManager.DeleteAllAsync(dal.Dal, findOptions);
		var sumUps = await ManagerFactory.GetManager<ISurfaceManager>().GetSumUps(dal.Dal, year, company, harvesters);
		var data = new List<psurfcu>();
		foreach (var sumUp in sumUps)
		{
			// SURFAC_EN starts at 0.0 so the commitment pass can accumulate onto it.
			var psurfcu = new psurfcu
			{
				ANNEEV_XX = sumUp.Year,
				CODSOC_SO = sumUp.Company,
				CODTIE_TI = sumUp.Harvester,
				TYPCUM_TS = "RL",
				COD001_TS = sumUp.CommitmentRule,
				COD002_TS = sumUp.Productivity,
				NPPESE_SU = sumUp.IgnoreInWeighing,
				SURFTT_SU = (double)sumUp.TotalArea,
				SURFCO_SU = (double)sumUp.PartArea,
				SURFEX_SU = (double)sumUp.HarvestArea,
				SURFAC_EN = 0.0
			};
			data.Add(psurfcu);
		}
		await surfaceSumUpManager.CreateAllAsync(dal.Dal, data);
		var commitmentManager = ManagerFactory.GetManager<IRecipientCommitmentLineManager>();
		// Orphan commitment lines are removed before summing, so they add no area to any row.
		await commitmentManager.DeleteOrphans(dal.Dal, year, company, harvesters);
		var commitmentSumUps = await commitmentManager.GetSumUps(dal.Dal, year, company, harvesters);
		foreach (var sum in commitmentSumUps)
		{
			// First throws if no row has the same key; sums sharing a key accumulate, e.g. 2.5 and
			// 1.5 give 4.0.
			data.First((psurfcu x) => x.ANNEEV_XX.Equals(sum.Year) && x.CODTIE_TI.Equals(sum.Harvester) && x.TYPCUM_TS.Equals("RL") && x.CODSOC_SO.Equals(sum.Company) && x.COD001_TS.Equals(sum.CommitmentRule) && x.COD002_TS.Equals(sum.Productivity) && x.NPPESE_SU == sum.IgnoreInWeighing).SURFAC_EN += (double)sum.CommitedArea;
		}
		await surfaceSumUpManager.UpdateAllAsync(dal.Dal, data);
		await UpdateCommitedSurfaceOnContracts(year, harvesters);
	}

	private async Task UpdateCommitedSurfaceOnContracts(string year, IList<string>? harvesters)
	{
		// Without the "FAC" module the contracts keep their current committed surface.
		if (!(await ModulesManager.GetInstance(dal.Tenant)).HasModule("FAC"))
		{
			return;
		}
		IList<string> facturationCompanies = await GetFacturationCompanies();
		// An empty company list ends here, leaving the contracts untouched.
		if (facturationCompanies != null && facturationCompanies.Count == 0)
		{
			return;
		}
		IContractsManager contractsManager = ManagerFactory.GetManager<IContractsManager>();
		FindOptions options = new FindOptions();
		options.AddCriterion(Criteria.Equals(PcttentFields.ANNEEV_XX, year));
		options.AddCriterion(Criteria.In(PcttentFields.CODSOC_SO, facturationCompanies));
		if (harvesters?.Count > 0)
		{
			options.AddCriterion(Criteria.In(PcttentFields.CODTIE_TI, harvesters));
		}
		ISetPropertyBuilder<pcttent> setPropertyBuilder = contractsManager.CreateSetPropertyBuilder();
		// Zeroing every contract in scope first leaves contracts with no commitment sum at 0.0.
		setPropertyBuilder.SetProperty((pcttent c) => c.SURFEN_TT, 0.0);
		await contractsManager.UpdateAllAsync(dal.Dal, options, setPropertyBuilder);
		// These sums are filtered by year and harvesters only; the per-contract criteria below add
		// the payment company.
		IList<CommitmentContractSumUp> contractSumUps = await ManagerFactory.GetManager<IRecipientCommitmentLineManager>().GetContractSumUps(dal.Dal, year, harvesters);
		foreach (CommitmentContractSumUp item in contractSumUps)
		{
			FindOptions options2 = new FindOptions();
			options2.AddCriterion(Criteria.Equals(PcttentFields.ANNEEV_XX, item.Year));
			options2.AddCriterion(Criteria.Equals(PcttentFields.CODSOC_SO, item.PaymentCompany));
			options2.AddCriterion(Criteria.Equals(PcttentFields.CODTIE_TI, item.Harvester));
			options2.AddCriterion(Criteria.Equals(PcttentFields.NUMCTT_TT, item.ContractNumber));
			options2.AddCriterion(Criteria.Equals(PcttentFields.INDCTT_TT, item.ContractIndex));
			ISetPropertyBuilder<pcttent> setPropertyBuilder2 = contractsManager.CreateSetPropertyBuilder();
			setPropertyBuilder2.SetProperty((pcttent c) => c.SURFEN_TT, (double)item.ContractArea);
			await contractsManager.UpdateAllAsync(dal.Dal, options2, setPropertyBuilder2);
		}
	}

	/// <summary>
	/// Returns the codes of companies whose SOCPAI_SO flag is true.
	/// </summary>
	private async Task<IList<string>> GetFacturationCompanies()
	{
		ICompanyManager manager = ManagerFactory.GetManager<ICompanyManager>();
		FindOptions options = new FindOptions();
		options.AddCriterion(Criteria.Equals(PsocietFields.SOCPAI_SO, true));
		return await manager.GetAllCodes(dal.Dal, options);
	}
}
