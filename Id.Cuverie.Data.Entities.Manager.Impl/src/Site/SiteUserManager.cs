/*
 * Decides whether a user may use a tank. Access is granted when a situti row for the user
 * (CODUTI_UT) shares its site code CODSIT_SE with the cuve row whose CODCUV_CU is the given tank
 * code. The key for a situti row is NUMENR_XX, or 0 for null.
 */
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Site
{
    public class SiteUserManager : AbstractManager<situti, uint>, ISiteUserManager
    {
        public override uint GetKey(situti obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<bool> TankAuthorized(ILanteNiaDal dal, string user, string codeCuve)
        {
            var result = false;
            var context = ((IEfDal) dal).Context;
            var siteUtiDbSet = context.Set<situti>();
            var tankDbSet = context.Set<cuve>();

            // Recherche des droits dans la table "site_utilisateur"
            var criteria = siteUtiDbSet.Join(tankDbSet, sit_uti => sit_uti.CODSIT_SE, cu => cu.CODSIT_SE, (sit_uti, cu) => new {sit_uti, cu})
                .Where(h => h.sit_uti.CODUTI_UT.Equals(user) &&
                            h.cu.CODCUV_CU.Equals(codeCuve))
                .Select(h => new { h.sit_uti, h.cu }).Distinct();

            if (criteria != null)
            {
                // The query runs only here. One or more matching user-tank pairs give true, and
                // none leaves result false.
                var count = await criteria.CountAsync();
                if (count > 0)
                {
                    result = true;
                }
            }

            return result;
        }
    }
}
