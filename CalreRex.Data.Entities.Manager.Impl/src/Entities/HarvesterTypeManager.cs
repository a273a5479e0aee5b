/*
 * Data manager for ptypliv records keyed by NUMENR_XX, with 0 for a null record.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
	public class HarvesterTypeManager : AbstractManager<ptypliv, uint>, IHarvesterTypeManager
	{
		#region IHarvesterTypeManager Members

		public override uint GetKey(ptypliv obj)
		{
			return obj?.NUMENR_XX ?? 0;
		}

		#endregion

		/// <summary>
		/// Default listing sorts by ORDRES_XX, then by CODTLI_TL to break ties.
		/// </summary>
		protected override string GetDefaultOrder()
		{
			return "it.ORDRES_XX, it.CODTLI_TL";
		}
	}
}
