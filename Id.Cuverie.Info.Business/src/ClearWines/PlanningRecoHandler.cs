/*
 * Detaches planning recommendations from a movement number: every recommendation that references
 * it has its sample batches deleted, its movement, DATSAI_RC, HEUSAI_RC and batch fields blanked,
 * and all are written back in one update.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.ClearWines;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.ClearWines;

public class PlanningRecoHandler
{
	private IDalCuverie dal;
	public PlanningRecoHandler(IDalCuverie dal)
	{
		this.dal = dal;
	}
	public async Task MovementDelete(string movementNumber)
	{
		var Options = new FindOptions();
		Options.AddCriterion(Criteria.Equals(PlrecoFields.NUMMVT_MV, movementNumber));

		IClearWinesPlanningRecoManager planningRecoManager = ManagerFactory
			.GetManager<IClearWinesPlanningRecoManager>();
		var recos = await planningRecoManager.GetAllAsync(dal.Dal, Options);

		// A null or empty result issues no deletions and no update.
		if (recos?.Count >0 )
		{
			ISampleBatchManager lotManager = ManagerFactory
				.GetManager<ISampleBatchManager>();

			foreach (var reco in recos)
			{
				// NUMLOT_AE and NUMDEG_AE are both matched against NUMLOT_AL, so each can delete
				// its own set of batch rows.
				if (!string.IsNullOrEmpty(reco.NUMLOT_AE))
				{

					Options = new FindOptions();
					Options.AddCriterion(Criteria.Equals(AnaelotFields.NUMLOT_AL, reco.NUMLOT_AE));
					await lotManager.DeleteAllAsync(dal.Dal, Options);
				}
				if (!string.IsNullOrEmpty(reco.NUMDEG_AE))
				{
					Options = new FindOptions();
					Options.AddCriterion(Criteria.Equals(AnaelotFields.NUMLOT_AL, reco.NUMDEG_AE));
					await lotManager.DeleteAllAsync(dal.Dal, Options);
				}
				// Cleared only after the deletions, which need the batch numbers; fields become
				// empty strings rather than null.
				reco.NUMMVT_MV="";
				reco.DATSAI_RC = "";
				reco.HEUSAI_RC = "";
				reco.NUMDEG_AE ="";
				reco.NUMLOT_AE = "";
			}
			await planningRecoManager.UpdateAllAsync(dal.Dal, recos);
		}
	}
}
