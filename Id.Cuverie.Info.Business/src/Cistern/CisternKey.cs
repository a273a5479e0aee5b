/*
 * Business key for a cistern that turns its inherited Code into a CisternPk primary key for
 * citerne.
 */
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternKey : AbstractCodeBusinessKey<citerne>
{
	public override IPrimaryKey<citerne> ToPrimaryKey()
	{
		return new CisternPk
		{
			Code = base.Code
		};
	}
}
