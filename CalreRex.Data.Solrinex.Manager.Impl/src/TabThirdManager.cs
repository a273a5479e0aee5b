/*
 * Manager for gongtie rows keyed by NUMENR_XX, with 0 for a null row, whose default order is
 * ORDRES_XX and then CODONG_OT.
 */
using CalreRex.Data.Solrinex.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class TabThirdManager : AbstractManager<gongtie, uint>, ITabThirdManager
    {
        public override uint GetKey(gongtie obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
        
        protected override string GetDefaultOrder()
        {
            return "it.ORDRES_XX, it.CODONG_OT";
        }
    }
}
