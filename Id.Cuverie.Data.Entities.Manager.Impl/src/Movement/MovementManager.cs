/*
 * Builds shipping plans for movements. It first filters movement headers by date range, id and
 * cistern code, and joins them to cisterns, optionally filtered by carrier. It then loads the
 * press lines of the matched movements, each joined to its third-party details, and hangs them on
 * their plans through a dictionary keyed by movement number. The second query depends on the
 * numbers returned by the first. The class also supplies the entity key and creates movement
 * loaders.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement {
    public class MovementManager :
      AbstractManager<mvtent, uint>, IMovementManager {
        #region Methodes

        #region IManager<mvtent,uint>

        /// <summary>
        /// The key is NUMENR_XX; a null entity yields 0.
        /// </summary>
        override public uint GetKey(mvtent obj) {
            return ((obj != null)?obj.NUMENR_XX:0);
        }

        #endregion / IManager<mvtent,uint>

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<ShippingPlan>> GetAllPlanDetails(BriroDor.Base.ILanteNiaDal dal, string dateDebut, string dateFin,string id, string codeCiterne = null, string transporteur = null) {
            IList<ShippingPlan> lPlans;
            IList<string> sNumMvt = null;

            // The cast requires the dal to implement IEfDal; any other implementation throws
            // InvalidCastException.
            IEfDal efDal = (IEfDal)dal;
            var qHeaders = efDal.Context.Set<mvtent>().AsQueryable();

            // Dates are strings compared in the query, so the bounds follow the text order of the
            // stored format. The start bound applies to DATENL_PL and the end bound to DATARR_MV.
            if(!string.IsNullOrEmpty(dateDebut))
                qHeaders = qHeaders.Where(x => x.DATENL_PL.CompareTo(dateDebut) >= 0);
            if(!string.IsNullOrEmpty(dateFin))
                qHeaders = qHeaders.Where(x => x.DATARR_MV.CompareTo(dateFin) <= 0);
            if(!string.IsNullOrEmpty(id))
                qHeaders = qHeaders.Where(x => x.NUMMVT_MV.Equals(id));
            if (!string.IsNullOrEmpty(codeCiterne))
                qHeaders = qHeaders.Where(x => x.CODCIT_CI.Equals(codeCiterne));

            IQueryable<citerne> qCisterns = efDal.Context.Set<citerne>();
            if(!string.IsNullOrEmpty(transporteur))
                qCisterns = qCisterns.Where(x => x.CODTRA_TR.Equals(transporteur));
            
            // The inner join drops headers with no matching cistern, which is how the carrier
            // filter narrows the plans. Only type "P" movements whose number starts with "C" are
            // kept.
            lPlans = await (
                from header in qHeaders
                join cistern in qCisterns on header.CODCIT_CI equals cistern.CODCIT_CI
                where header.TYPMVT_MV.Equals("P") && header.NUMMVT_MV.StartsWith("C")
                orderby header.NUMMVT_MV
                select new ShippingPlan{
                    MovementNumber = header.NUMMVT_MV
                   ,StartDate = header.DATENL_PL
                   ,EndDate = header.DATARR_MV
                   ,StartHour = header.HEUENL_PL
                   ,EndHour = header.HEUARR_MV
                   ,Cistern = header.CODCIT_CI
                   ,Driver = header.CODCHA_CF
                   ,Site = header.CODSIT_SE
                }
            ).ToListAsync();

            // With no plans, the press query is skipped entirely.
            if(lPlans.Count == 0) return lPlans;

            // This list feeds the Contains call, which restricts press lines to these movements.
            sNumMvt = lPlans.Select(x=>x.MovementNumber).ToList();

            // Ordering by movement number, then NUMGRP_MP, sets the order of each plan's lines.
            var qPresses = (
                from press in efDal.Context.Set<mvtpre>()
                join third in efDal.Context.Set<tiers>() on press.CODTIE_TI equals third.CODTIE_TI
                where sNumMvt.Contains(press.NUMMVT_MV)
                orderby press.NUMMVT_MV, press.NUMGRP_MP
                select new ShippingPlanLine{
                    MovementNumber = press.NUMMVT_MV
                   ,ArrivalHour = press.HEUENL_PL
                   ,ArrivalDate = press.DATENL_PL
                   ,TravelTime = press.TPSTRJ_TI
                   ,ThirdCode = press.CODTIE_TI
                   ,ThirdName = third.NOMTIE_TI
                   ,LoadingTime = third.TPSCHA_TI
                   ,PostalCode = third.CODPOS_TI
                   ,DeliveryPostalCode = third.CODPLI_TI
                   ,Town = third.NVILLE_TI
                   ,DeliveryTown = third.NVILLI_TI
                   ,Adress1 = third.ADRES1_TI
                   ,Adress2 = third.ADRES2_TI
                }
            );

            var pressLines = await qPresses.ToListAsync();

            // ToDictionary throws if a movement number appears twice in lPlans.
            var dicPlans = lPlans.ToDictionary(x => x.MovementNumber,x => x);
            
            foreach(ShippingPlanLine sLine in pressLines) {
                // The lookup finds a plan for each line, because lines were fetched only for these
                // movement numbers.
                ShippingPlan curPlan = dicPlans[sLine.MovementNumber];
                // Plans without press lines keep a null mvtline.
                if(curPlan.mvtline == null)
                    curPlan.mvtline = new List<ShippingPlanLine>();
                curPlan.mvtline.Add(sLine);
            }

            return lPlans;
        }

        /// <summary>
        /// Each call returns a new loader bound to the given dal.
        /// </summary>
        public IMovementLoader CreateMovementLoader(IDalCuverie dal) {
            return new MovementLoader(dal);
        }
        
        #endregion / Methodes
    }
}
