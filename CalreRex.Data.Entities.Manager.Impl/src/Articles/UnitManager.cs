/*
 * Keys unit rows by NUMENR_XX, giving 0 for null. Sorts them by ORDRES_XX and then unit code.
 */
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Articles
{
    public class UnitManager : AbstractManager<punifac, uint>, IUnitManager
    {
        public override uint GetKey(punifac obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
        /// <summary>
        /// The unit code orders units that share an ORDRES_XX.
        /// </summary>
        protected override string GetDefaultOrder()
        {
            return "it.ORDRES_XX, it.CODUNI_UF";
        }
    }
}
