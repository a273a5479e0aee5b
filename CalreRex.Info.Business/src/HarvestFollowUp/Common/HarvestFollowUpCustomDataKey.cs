/*
 * Custom data key for harvest follow-up whose primary key is a PaletteCustomDataPk carrying this
 * key's index and Code.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Business.Base;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Common
{
	public class HarvestFollowUpCustomDataKey : AbstractCustomDataKey
	{
		public HarvestFollowUpCustomDataKey(int index) : base(index)
		{

		}

		public override IPrimaryKey<Data.Entities.Model.ptabfic> ToPrimaryKey()
		{
			return new PaletteCustomDataPk(index) { Code = Code };
		}
	}
}
