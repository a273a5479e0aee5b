/*
 * Business key for rubric categories that turns its Code into a RubricCategoryPk primary key for
 * prubcat.
 */
using BriroDor.Base;
using Id.Common.Mapping;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using Id.Service.Base;

namespace CalreRex.Info.Business.Contracts
{
	public class RubricCategoryKey : AbstractCodeBusinessKey<prubcat>
	{
		public override IPrimaryKey<prubcat> ToPrimaryKey()
		{
			return new RubricCategoryPk { Code = Code };
		}
	}
}
