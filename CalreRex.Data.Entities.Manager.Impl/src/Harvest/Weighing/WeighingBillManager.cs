/*
 * Binds the pbpesee entity to the generic AbstractManager base, keyed by NUMENR_XX, and gives it a
 * default sort order.
 */
using System;

using Id.Common.Interface;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Weighing
{
    public class WeighingBillManager : AbstractManager<pbpesee, UInt32>, IWeighingBillManager
    {
        public override uint GetKey(pbpesee obj)
        {
            // A null entity yields key 0.
            if (obj == null)
            {
                return 0;
            }
            return obj.NUMENR_XX;
        }

        protected override string GetDefaultOrder()
        {
            // Sorts by year, then center, then document number, the same columns used to join
            // bills to documents.
            return "it.ANNEEV_XX, it.CNTPES_XX, it.NUMERO_BP";
        }
    }
}
