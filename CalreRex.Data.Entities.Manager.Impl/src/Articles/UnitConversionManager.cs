/*
 * Finds the conversion row linking two unit codes and returns it as a UnitConversionParameter.
 * Rows are keyed by NUMENR_XX.
 */
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Impl.Articles
{
    public class UnitConversionManager : AbstractManager<punicnv, uint>, IUnitConversionManager
    {
        public async Task<UnitConversionParameter> GetConversionParameters(ILanteNiaDal dal, string src, string dst)
        {
            // Matches either direction, but Source and Destination keep the row's stored order:
            // for a row (B, A), a request (A, B) returns Source B. A null coefficient becomes 0,
            // and no match gives the default.
            return await GetQuery(dal).Where(a => (a.CODUNI_UF == src && a.UNIREC_UF == dst) ||
                                                  (a.UNIREC_UF == src && a.CODUNI_UF == dst)).Select(a => new UnitConversionParameter()
                                                 {
                                                     Source = a.CODUNI_UF!,
                                                     Destination = a.UNIREC_UF!,
                                                     Coefficient = a.COEFFI_UF ?? 0,
                                                 }).FirstOrDefaultAsync();
        }

        public override uint GetKey(punicnv obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
