/*
 * Business key for commitment rules that turns its Code into a CommitmentRulePk primary key for
 * prglene.
 */
using BriroDor.Base;
using Id.Common.Mapping;
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Model;
using Id.Service.Base;

namespace CalreRex.Info.Business.Commitments
{
	public class CommitmentRuleKey : AbstractCodeBusinessKey<prglene>
	{
		public override IPrimaryKey<prglene> ToPrimaryKey()
		{
			return new CommitmentRulePk { Code = Code };
		}
	}
}
