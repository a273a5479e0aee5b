/*
 * Keys pctttie records for the generic manager base by their NUMENR_XX number, returning 0 for a
 * null record.
 */
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Contracts
{
	public class ContractThirdInvoicedManager : AbstractManager<pctttie,uint> , IContractThirdInvoicedManager
	{
		public override uint GetKey(pctttie obj)
		{
			return obj?.NUMENR_XX ?? 0;
		}
	}
}
