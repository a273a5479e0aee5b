/*
 * Manages mvtana records keyed by NUMENR_XX, with 0 for a null object, and adds lookups run
 * directly on the EF Core context behind the data access layer. GetByTankCode joins each sample
 * with the mvtlig lines of the same movement and operation; the three GetByMouvCpt lookups return
 * the first sample of a movement and operation, narrowed by analysis code, by a non-empty
 * VALANA_MA, or by both.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement
{
    public class MovementSampleManager : AbstractManager<mvtana, uint>, 
                                                        IMovementSampleManager
    {
        public override uint GetKey(mvtana obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// Casting dal to IEfDal throws InvalidCastException for any other implementation, and the
        /// lookups below cast the same way.
        /// </summary>
        public async Task<IList<MovementSampleAndDetail>> GetByTankCode(ILanteNiaDal dal, string tankCode, string dateAndTimeLimit = "")
        {
            var context = ((IEfDal)dal).Context;

            var mvtana = context.Set<Id.Cuverie.Data.Entities.Model.mvtana>();
            var mvtlig = context.Set<Id.Cuverie.Data.Entities.Model.mvtlig>();

            // A row is kept when the line's CODDES_ML equals tankCode and DATOPE_MO followed by
            // HEUOPE_MO sorts strictly after dateAndTimeLimit as a string, so the limit must use
            // that same date-then-time layout for the test to follow time order.
            var query = from ma in mvtana
                        join ml in mvtlig
                            on new { ma.NUMMVT_MV, ma.NUMOPE_MO }
                            equals new { ml.NUMMVT_MV, ml.NUMOPE_MO }
                        where tankCode.Equals(ml.CODDES_ML) && string.Compare(dateAndTimeLimit, ml.DATOPE_MO + ml.HEUOPE_MO) < 0
                        select new
                        {
                            ma,
                            ml
                        };

            // exécuter la requête de façon asynchrone
            var results = await query.ToListAsync();

            // projection en mémoire vers votre classe non-entité
            IList<MovementSampleAndDetail> finalResults = new List<MovementSampleAndDetail>();

            MovementSampleAndDetail sampleAndDetail = new MovementSampleAndDetail() { mvtana = null, mvtlig = null };

            // One wrapper is built per joined row, so a sample whose movement and operation match
            // two mvtlig lines appears twice in the result.
            foreach (var item in results)
            {
                sampleAndDetail = new MovementSampleAndDetail
                {
                    mvtana = item.ma,
                    mvtlig = item.ml
                };

                finalResults.Add(sampleAndDetail);
            }

            return finalResults;
        }

        /// <summary>
        /// Returns null when nothing matches; when several rows match, which one comes back depends
        /// on the order the database returns.
        /// </summary>
        public async Task<mvtana?> GetByMouvCptCodana(ILanteNiaDal dal, string nummvt, string numope, string codana)
        {
            return await ((IEfDal)dal).Context.Set<Id.Cuverie.Data.Entities.Model.mvtana>().Where(x => x.NUMMVT_MV == nummvt && x.NUMOPE_MO == numope && x.CODANA_AT == codana).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Matches any analysis code, keeping only rows whose VALANA_MA is neither null nor empty.
        /// </summary>
        public async Task<mvtana?> GetByMouvCptWithVal(ILanteNiaDal dal, string nummvt, string numope)
        {
            return await ((IEfDal)dal).Context.Set<Id.Cuverie.Data.Entities.Model.mvtana>()
                .Where(x => x.NUMMVT_MV == nummvt && x.NUMOPE_MO == numope && (x.VALANA_MA != null && x.VALANA_MA != "")).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Combines both filters: same movement, operation and analysis code, and a VALANA_MA that
        /// is neither null nor empty.
        /// </summary>
        public async Task<mvtana?> GetByMouvCptCodanaWithVal(ILanteNiaDal dal, string nummvt, string numope, string codana)
        {
            return await ((IEfDal)dal).Context.Set<Id.Cuverie.Data.Entities.Model.mvtana>()
                .Where(x => x.NUMMVT_MV == nummvt && x.NUMOPE_MO == numope && x.CODANA_AT == codana 
                && (x.VALANA_MA != null && x.VALANA_MA != "")).FirstOrDefaultAsync();
        }
    }
}
