/*
 * Queries anaechd rows through the EF Core context, which it reaches by casting the dal to IEfDal.
 * The queries filter by NUMECH_AE, alone or together with NUMANA_AD or CODANA_AT, or filter by
 * tank code through anaeche. They also compute the next NUMANA_AD for a NUMECH_AE.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
    public class SampleDetailManager : AbstractManager<anaechd, uint>, ISampleDetailManager
    {
        public override uint GetKey(anaechd obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<anaechd> GetByNumEchAndNumAna(ILanteNiaDal dal, string numech, string numana)
        {
            // The query has no ordering, so when several rows match, which one is returned is not
            // fixed; it returns null when none match.
            return await ((IEfDal) dal).Context.Set<anaechd>().Where(x => x.NUMECH_AE == numech && x.NUMANA_AD == numana).FirstOrDefaultAsync();
        }

        public async Task<IList<anaechd>> GetAllByNumEch(ILanteNiaDal dal, string numech)
        {
            return await ((IEfDal) dal).Context.Set<anaechd>().Where(x => x.NUMECH_AE == numech).ToListAsync();
        }

        public async Task<IList<anaechd>> GetByTankCode(ILanteNiaDal dal, string tankCode)
        {
            // This is an inner join on NUMECH_AE, so each anaeche row with the tank code CODCUV_CU
            // contributes all of its details. Details with no matching anaeche row are dropped.
            return await ((IEfDal)dal).Context.Set<anaeche>().Join(((IEfDal)dal).Context.Set<anaechd>(),
                ae => ae.NUMECH_AE, ad => ad.NUMECH_AE, (ae, ad) => new { ae, ad }).Where(h => tankCode.Equals(h.ae.CODCUV_CU))
                .Select(h => h.ad).ToListAsync();
        }

        public async Task<IList<anaechd>> GetByNumEch(ILanteNiaDal dal, string numEch)
        {
            return await ((IEfDal)dal).Context.Set<anaechd>()
                .Where(ad => numEch.Equals(ad.NUMECH_AE)).ToListAsync();
        }

        public async Task<IList<anaechd>> GetByNumEchAndCodAna(ILanteNiaDal dal, string numEch, string codAna)
        {
            return await ((IEfDal)dal).Context.Set<anaechd>()
                .Where(ad => numEch.Equals(ad.NUMECH_AE) && codAna.Equals(ad.CODANA_AT)).ToListAsync();
        }

        public async Task<string> GetNextNumanaByNumEch(ILanteNiaDal dal, string numEch)
        {
            var lastDetail = await ((IEfDal)dal).Context.Set<anaechd>()
                .Where(ad => numEch.Equals(ad.NUMECH_AE)).OrderByDescending(ad => ad.NUMANA_AD).FirstOrDefaultAsync();
            if (lastDetail != null)
            {
                var numana = 0;
                // If the text does not parse, numana stays 0 and the result is "01". Example: a
                // highest value of "07" parses to 7, becomes 8, and is returned as "08".
                int.TryParse(lastDetail.NUMANA_AD, out numana);
                numana++;
                // PadLeft only widens to two characters and never truncates, so 100 comes back as
                // "100".
                return numana.ToString().PadLeft(2, '0');
            }

            // There is no detail yet for this NUMECH_AE, so numbering starts at "01".
            return "01";
        }
    }
}
