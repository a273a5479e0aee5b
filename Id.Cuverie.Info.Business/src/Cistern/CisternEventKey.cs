/*
 * Business key for a cistern event that turns its inherited Code into a CisternEventPk primary key
 * for mceven.
 */
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternEventKey : AbstractCodeBusinessKey<mceven>
{
	public override IPrimaryKey<mceven> ToPrimaryKey()
	{
		return new CisternEventPk
		{
			Code = base.Code
		};
	}
}
