/*
 * Binds the pindliv entity to the generic AbstractManager base, keyed by its unsigned 32-bit
 * NUMENR_XX field.
 */
using System;

using Id.Common.Interface;
using BriroDor.EntityFramework.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Entities;


namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Weighing
{
    public class HarvesterIndicatorManager : AbstractManager<pindliv, UInt32>, IHarvesterIndicatorManager
    {
        public override uint GetKey(pindliv obj)
        {
            // A null entity yields key 0.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
