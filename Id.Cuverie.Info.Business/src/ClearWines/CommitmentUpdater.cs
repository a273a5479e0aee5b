/*
 * Applies one planning detail line to the clear-wine commitment totals keyed by its third party,
 * ranking, vineyard, grape, fraction type and claim. The totals row is loaded by that key, built
 * in memory when missing, adjusted by the detail's kilos and volume, then saved in one
 * create-or-update call. Inputs add and outputs subtract, so the same detail applied with the
 * opposite kind undoes the change.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.ClearWines;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.ClearWines;

public class CommitmentUpdater
{
	private IDalCuverie dal;
	public CommitmentUpdater(IDalCuverie dal)
	{
		this.dal = dal;
	}
	public async Task UpdateCommitments(plande detail, InputOutputKind ioType)
	{
		var Options = new FindOptions();
		Options.AddCriterion(Criteria.Equals(VcengtFields.CODTIE_TI, detail.CODTIE_TI));
		Options.AddCriterion(Criteria.Equals(VcengtFields.CODAPP_AP, detail.CODAPP_AP));
		Options.AddCriterion(Criteria.Equals(VcengtFields.CODCRU_CR, detail.CODCRU_CR));
		Options.AddCriterion(Criteria.Equals(VcengtFields.CODCEP_CE, detail.CODCEP_CE));
		Options.AddCriterion(Criteria.Equals(VcengtFields.CODTFR_FT, detail.CODTFR_FT));
		Options.AddCriterion(Criteria.Equals(VcengtFields.CODREV_RV, detail.CODREV_RV));

		IClearWinesTotalManager totalManager = ManagerFactory
			.GetManager<IClearWinesTotalManager>();
		var commitment =
			await totalManager.GetByCode(dal.Dal, new ClearWinesTotalPk() { Third = detail.CODTIE_TI, Ranking = detail.CODAPP_AP, FractionType = detail.CODTFR_FT, Vineyard = detail.CODCRU_CR, Grape = detail.CODCEP_CE, Claim = detail.CODREV_RV }).GetObjectAsync();

		// A missing row is built with only its key fields, and the adjustments below are applied
		// to it.
		if (commitment == null)
		{
			commitment = new vcengt()
			{
				CODTIE_TI = detail.CODTIE_TI,
				CODAPP_AP = detail.CODAPP_AP,
				CODCEP_CE = detail.CODCEP_CE,
				CODCRU_CR = detail.CODCRU_CR,
				CODTFR_FT = detail.CODTFR_FT,
				CODREV_RV = detail.CODREV_RV,
			};
		}
		// Example: an output of 500.7 kilos and volume 4.2 subtracts 500 kilos, since the cast
		// truncates, and 4.2 volume.
		double sign = ioType == InputOutputKind.Input ? 1 : -1;
		// A DATENL_PL value adds the quantities to the 03 totals; this test is independent of the
		// movement test below, so one detail can count in both.
		if (!string.IsNullOrEmpty(detail.DATENL_PL))
		{
			commitment.NKILOS_03 += (int)(detail.NKILOS_PV * sign);
			commitment.VOLUME_03 += detail.VOLUME_PV * sign;
		}
		if (!string.IsNullOrEmpty(detail.NUMMVT_MV))
		{
			// With a movement number, a true ENLEVE_PV sends the quantities to the 05 totals and
			// any other value to the 04 totals.
			if (detail.ENLEVE_PV.StringToBool())
			{
				commitment.NKILOS_05 += (int)(detail.NKILOS_PV * sign);
				commitment.VOLUME_05 += detail.VOLUME_PV * sign;
			}
			else
			{
				commitment.NKILOS_04 += (int)(detail.NKILOS_PV * sign);
				commitment.VOLUME_04 +=
				detail.VOLUME_PV * sign;
			}

		}
		await totalManager.CreateOrUpdateAsync(dal.Dal, commitment);
	}
}
