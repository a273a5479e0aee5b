/*
 * Manager for gpays rows; the key is NUMENR_XX, and a null row yields key 0.
 */
using CalreRex.Data.Solrinex.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class CountryManager : AbstractManager<gpays, uint>, ICountryManager
    {
        public override uint GetKey(gpays obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
