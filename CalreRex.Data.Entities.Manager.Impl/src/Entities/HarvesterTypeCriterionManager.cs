/*
 * Data manager for ptlicrq records keyed by uint, where the key is NUMENR_XX and a null record
 * yields 0.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
	public class HarvesterTypeCriterionManager : AbstractManager<ptlicrq, uint>, IHarvesterTypeCriterionManager
	{
		#region IHarvesterTypeCriterionManager Members

		public override uint GetKey(ptlicrq obj)
		{
			return obj?.NUMENR_XX ?? 0;
		}

		#endregion
	}
}
