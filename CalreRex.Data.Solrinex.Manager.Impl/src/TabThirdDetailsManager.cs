/*
 * Manager for gongdet rows; the key is NUMENR_XX, with 0 for a null row.
 */
using CalreRex.Data.Solrinex.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class TabThirdDetailsManager : AbstractManager<gongdet, uint>, ITabThirdDetailsManager
    {
        public override uint GetKey(gongdet obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
