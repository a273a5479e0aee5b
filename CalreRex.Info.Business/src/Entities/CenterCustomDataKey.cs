/*
 * Identifies a centre's custom data row in table ptabfic by an index plus the inherited code, and
 * turns that pair into a primary key.
 */
#region Using directives

using CalreRex.Data.Entities.Manager.Entities;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;

using BriroDor.Base;

#endregion Using directives

namespace CalreRex.Info.Business.Entities;

public class CenterCustomDataKey : AbstractCustomDataKey
{
	public CenterCustomDataKey(int index) : base(index)
	{
	}

	#region Id.Service.Base.AbstractBusinessKey<ptabfic> Membres

	public override IPrimaryKey<ptabfic> ToPrimaryKey()
	{
		// The index and Code go together into a CenterCustomDataPk.
		return new CenterCustomDataPk(index) { Code = Code };
	}

	#endregion
}
