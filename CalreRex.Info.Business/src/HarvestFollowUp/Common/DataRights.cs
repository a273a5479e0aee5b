/*
 * Loads access rights from the data-access-right manager into a two-level table: one
 * ProfileDataRights per WorkflowStep, each mapping a data type to a grant flag. Initialize must
 * run before the indexer is read, because the dictionary is only created during loading.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Tools;
using BriroDor.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static BriroDor.Base.ManagerFactory;

namespace CalreRex.Info.Business.HarvestFollowUp.Common
{
	[Serializable]
	internal class DataRights
	{
		private IDictionary<WorkflowStep, ProfileDataRights> rights;

		public ProfileDataRights this[WorkflowStep step]
		{
			get => rights[step];
			private set => rights[step] = value;
		}

		public async Task Initialize(IDalApports dal)
		{
			await LoadRights(dal);
		}

		private async Task LoadRights(IDalApports dal)
		{
			// Every WorkflowStep gets an entry first, so any defined step can be indexed even when
			// no rows exist and loading returns early.
			InitRightsDictionary();
			var rgts = await GetManager<IDataAccessRightManager>().GetAllAsync(dal.Dal);
			if (rgts == null || rgts.Count == 0)
				return;

			foreach (var item in rgts)
			{
				var tp = EnumHelper.ToEnum<WorkflowStep>(item.CODPRF_DC);
				rights[tp][item.CODDON_DC] = item.DRTACC_DC;
			}
		}

		private void InitRightsDictionary()
		{
			rights = new System.Collections.Generic.Dictionary<WorkflowStep, ProfileDataRights>();
			foreach (WorkflowStep item in Enum.GetValues(typeof(WorkflowStep)).Cast<WorkflowStep>())
			{
				rights.Add(item, new ProfileDataRights());
			}
		}
	}
}
