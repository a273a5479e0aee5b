/*
 * Manages grape batch rows keyed by their record number, and finds every batch that shares a year,
 * center and NOMARC_MA value with a chosen set of batches. GetBatchesInSameMarcs narrows the batch
 * table, joins it to the marc table, then joins back to the batch table. All of this is sent as
 * one database query.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Batch
{
    /// <summary>
    /// Gestionnaire des lots de raisins.
    /// </summary>
    public class GrapesBatchManager : AbstractManager<pbplots, uint>, IGrapesBatchManager
    {
        /// <summary>
        /// Extrait la clé primaire d'un lot.
        /// </summary>
        /// <param name="obj">Objet duquel on extrait la clé</param>
        /// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(pbplots obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// The result includes the chosen batches themselves. For example, if L1 is chosen and L1
        /// and L2 share a marc, both L1 and L2 come back. A batch appears once per matching join
        /// pair, so it can be listed more than once.
        /// </summary>
        public async Task<IList<GrapeBatchPk>> GetBatchesInSameMarcs(ILanteNiaDal dal, string year, string center, IList<string> batches)
        {
            // The caller must pass a dal that is an IEfDal; otherwise efDal is null and the next
            // line throws.
            IEfDal efDal = dal as IEfDal;

            IQueryable<pbplots> q0 = efDal.Context.Set<pbplots>();

            // The year filter is always applied, so a null year matches no row.
            q0 = q0.Where(b => b.ANNEEV_XX.Equals(year));

            // A null or empty center leaves all centers of the year in play.
            if (!string.IsNullOrEmpty(center))
            {
                q0 = q0.Where(b => b.CODCEN_CN.Equals(center));
            }

            // A null or empty batch list adds no filter, so every batch of the year (and center,
            // if given) is a starting point.
            if (batches?.Count > 0)
            {
                q0 = q0.Where(b => batches.Contains(b.NUMLOT_LO));
            }

            var q1 = efDal.Context.Set<ppmarcs>();

            // Both joins use anonymous types with the same property names, which is needed for the
            // equals clauses to compile and to compare all three key columns.
            var q = from batch in q0
            join marc in q1 on new
            {
                batch.ANNEEV_XX,
                batch.CODCEN_CN,
                batch.NOMARC_MA
            }
            equals new
            {
                marc.ANNEEV_XX,
                marc.CODCEN_CN,
                marc.NOMARC_MA
            }
            join otherBatch in efDal.Context.Set<pbplots>() on new
            {
                marc.ANNEEV_XX,
                marc.CODCEN_CN,
                marc.NOMARC_MA
            }
            equals new
            {
                otherBatch.ANNEEV_XX,
                otherBatch.CODCEN_CN,
                otherBatch.NOMARC_MA
            }
            select new GrapeBatchPk
            {
                Year = otherBatch.ANNEEV_XX,
                Center = otherBatch.CODCEN_CN,
                BatchNumber = otherBatch.NUMLOT_LO
            };

            return await q.ToListAsync();
        }
    }
}
