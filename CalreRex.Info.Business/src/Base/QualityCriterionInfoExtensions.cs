/*
 * Decides whether a quality criterion is already referenced anywhere, so that callers can refuse
 * changes that would break existing data. It looks in weighing criteria, then picking-palette
 * criteria, then the tenant's delivery data settings, and returns true at the first match.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;

using CalreRex.Info.Business.Parameters;

using CalreRex.Info.Model.Base;

using Id.Common.Query.Criteria;

using BriroDor.Base;

namespace CalreRex.Info.Business.Base;

internal static class QualityCriterionInfoExtensions
{

	internal static async Task<bool> IsUsed(this QualityCriterionInfo qualityCriterion, IDalApports dal)
    {
		var pbPcrquManager = ManagerFactory.GetManager<IWeighingCriterionManager>();
		// A match is made on the criterion code only, so the lookup works even when the caller
		// passes an edited copy that has the same code.
		if (await pbPcrquManager.GetQuery(dal.Dal).Where(wc => wc.CODCRQ_CQ == qualityCriterion.Code).AnyAsync())
		{
			return true;
		}

		var pmCucrqManager = ManagerFactory.GetManager<IPaletteCriterionManager>();
		if (await pmCucrqManager.GetQuery(dal.Dal).Where(pc => pc.CODCRQ_CQ == qualityCriterion.Code).AnyAsync())
		{
			return true;
		}

		// Delivery settings are read per tenant, and a criterion counts as used as soon as it is
		// configured there, even if no stored delivery holds a value for it.
		var settings = await ParametersHandler.GetInstance(dal.Tenant).GetDeliveryDataSettings();
		if (settings.QualityCriteria.Any(qc => qc.Criterion.Code == qualityCriterion.Code))
		{
			return true;
		}

		return false;
	}
}
