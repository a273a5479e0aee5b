/*
 * Manages commitment line entities (penglig), keyed by a uint record number. It also removes the
 * commitment lines, sublines and contract commitments of a year that have no matching recipient
 * sum-up row (psurfcu). It aggregates commitment line areas in two ways: per contract, by joining
 * lines to contract commitments and weighting by their percentage, or per group of six columns.
 * Every reading query is built on the Entity Framework context, reached by casting the given DAL
 * to IEfDal, and runs in the database when ToListAsync is awaited. Deletions go through the
 * DeleteAllAsync of the manager that owns each entity type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Commitments
{
    /// <summary>
    /// Classe manager des lignes d'engagement.
    /// </summary>
    public class RecipientCommitmentLineManager : BriroDor.EntityFramework.Base.AbstractManager<penglig, uint>, IRecipientCommitmentLineManager
    {
        #region IManager<penglig,uint> Members

        /// <summary>
        /// Retourne la clé technique de la ligne d'engagement
        /// </summary>
        /// <param name="obj">Objet de type penglig</param>
        /// <returns>La clé sous forme de uint</returns>
        public override uint GetKey(penglig obj)
        {
            // A null object yields key 0 instead of throwing, so callers get 0 for a missing
            // entity.
            return obj?.NUMENR_XX ?? 0;
        }

        #endregion

        /// <summary>
        /// Delete commitment lines, sublines and contract commitments with no matching recipient sum-up
        /// </summary>
        /// <param name="dal">The Dal</param>
        /// <param name="year">The year the commitments belongs to</param>
        /// <param name="company">The company to filter on (optional)</param>
        /// <param name="harvesters">A list of harvester codes to filter on (optional)</param>
        public async Task DeleteOrphans(ILanteNiaDal dal, string year, string company = null, IList<string> harvesters = null)
        {

            // try to locate database entities matching the given query critera
            {
                // The cast uses "as", so a DAL that is not an IEfDal gives null here and the next
                // line throws a NullReferenceException.
                var dalDel = dal as IEfDal;

                // The year filter always applies. The company filter applies only when company is
                // non-empty. The harvester filter applies whenever the list is non-null, so an
                // empty list matches no row and this pass deletes nothing.
                var qq = from line in dalDel.Context.Set<penglig>().Where(x => x.ANNEEV_XX.Equals(year)) select line;
                if (!string.IsNullOrEmpty(company)) qq = qq.Where(x => x.CODSOC_SO.Equals(company));
                if (harvesters != null) qq = qq.Where(x => harvesters.Contains(x.LIVREU_XX));

                // The set is never enumerated here; it is used inside the subquery below, so the
                // existence test is translated to SQL rather than run in memory.
                var recipientSubLinesSumupSet = dalDel.Context.Set<psurfcu>();

                // A line is an orphan when no sum-up shares all six of its key values. The sum-up
                // columns CODTIE_TI, COD001_TS and COD002_TS stand for the line's LIVREU_XX,
                // CODRGL_RL and CODRDT_RD. For example, a line with rule R1 survives only if some
                // psurfcu row has COD001_TS R1 and equal year, company, harvester, productivity
                // and NPPESE_SU. Only the record numbers are fetched.
                var idsToDeleteLine = await qq
                    .Where(
                        line =>
                        !recipientSubLinesSumupSet.Any(
                            sumup =>
                            line.ANNEEV_XX.Equals(sumup.ANNEEV_XX)
                            && line.CODSOC_SO.Equals(sumup.CODSOC_SO)
                            && line.LIVREU_XX.Equals(sumup.CODTIE_TI)
                            && line.CODRGL_RL.Equals(sumup.COD001_TS)
                            && line.CODRDT_RD.Equals(sumup.COD002_TS)
                            && line.NPPESE_SU.Equals(sumup.NPPESE_SU)
                        )
                    )
                    .Select(line => line.NUMENR_XX).ToListAsync();


                // The check is false for both a null and an empty list, so no delete with an empty
                // IN criterion is issued.
                if (idsToDeleteLine?.Count > 0)
                {
                    // The delete goes through this manager's own DeleteAllAsync, matching rows by
                    // record number.
                    await DeleteAllAsync(dal, new FindOptions().Where(Criteria.In(PengligFields.NUMENR_XX, idsToDeleteLine)));
                }
            }

            {
                // This pass repeats the same test for sublines (pengsli). It compares against
                // psurfcu only, not against the lines removed above, so its result does not depend
                // on the first pass.
                var dalDel = dal as IEfDal;

                var qq = from line in dalDel.Context.Set<pengsli>().Where(x => x.ANNEEV_XX.Equals(year)) select line;
                if (!string.IsNullOrEmpty(company)) qq = qq.Where(x => x.CODSOC_SO.Equals(company));
                if (harvesters != null) qq = qq.Where(x => harvesters.Contains(x.LIVREU_XX));

                var recipientSubLinesSumupSet = dalDel.Context.Set<psurfcu>();

                var idsToDeleteSubLine = await qq
                    .Where(
                        line =>
                        !recipientSubLinesSumupSet.Any(
                            sumup =>
                            line.ANNEEV_XX.Equals(sumup.ANNEEV_XX)
                            && line.CODSOC_SO.Equals(sumup.CODSOC_SO)
                            && line.LIVREU_XX.Equals(sumup.CODTIE_TI)
                            && line.CODRGL_RL.Equals(sumup.COD001_TS)
                            && line.CODRDT_RD.Equals(sumup.COD002_TS)
                            && line.NPPESE_SU.Equals(sumup.NPPESE_SU)
                        )
                    )
                    .Select(line => line.NUMENR_XX).ToListAsync();


                if (idsToDeleteSubLine?.Count > 0)
                {
                    // Subline rows are deleted through the subline manager obtained from
                    // ManagerFactory rather than through this manager.
                    await ManagerFactory.GetManager<IRecipientCommitmentSubLineManager>().DeleteAllAsync(dal, new FindOptions().Where(Criteria.In(PengsliFields.NUMENR_XX, idsToDeleteSubLine)));
                }
            }

            {
                var dalDel = dal as IEfDal;

                // The third pass applies the same six-column test to contract commitments
                // (pengctt).
                var qq = from line in dalDel.Context.Set<pengctt>().Where(x => x.ANNEEV_XX.Equals(year)) select line;
                if (!string.IsNullOrEmpty(company)) qq = qq.Where(x => x.CODSOC_SO.Equals(company));
                if (harvesters != null) qq = qq.Where(x => harvesters.Contains(x.LIVREU_XX));

                var recipientSubLinesSumupSet = dalDel.Context.Set<psurfcu>();

                var idsToDelete = await qq
                    .Where(
                        contract =>
                        !recipientSubLinesSumupSet.Any(
                            sumup =>
                            contract.ANNEEV_XX.Equals(sumup.ANNEEV_XX)
                            && contract.CODSOC_SO.Equals(sumup.CODSOC_SO)
                            && contract.LIVREU_XX.Equals(sumup.CODTIE_TI)
                            && contract.CODRGL_RL.Equals(sumup.COD001_TS)
                            && contract.CODRDT_RD.Equals(sumup.COD002_TS)
                            && contract.NPPESE_SU.Equals(sumup.NPPESE_SU)
                        )
                    )
                    .Select(contract => contract.NUMENR_XX).ToListAsync();


                if (idsToDelete?.Count > 0)
                {
                    // Contract commitments are removed through their own manager, again matched by
                    // record number.
                    await ManagerFactory.GetManager<IContractCommitmentManager>().DeleteAllAsync(dal, new FindOptions().Where(Criteria.In(PengcttFields.NUMENR_XX, idsToDelete)));
                }
            }

        }


        /// <summary>
        /// Get aggregation of commitment by contract
        /// </summary>
        /// <param name="dal">The Dal</param>
        /// <param name="year">The year the commitment belongs to</param>
        /// <param name="harvesters">A list of harvester codes to filter on (optional)</param>
        /// <returns>A list containing aggregation of commitment by contract</returns>
        public async Task<IList<CommitmentContractSumUp>> GetContractSumUps(ILanteNiaDal dal, string year, IList<string> harvesters = null)
        {


            // Unlike GetSumUps, this method has no company filter. The harvester filter applies
            // only to a non-empty list, so a null or empty list keeps all harvesters.
            var dalSearch = dal as IEfDal;

            var qq = dalSearch.Context.Set<penglig>().Where(x => x.ANNEEV_XX.Equals(year));

            if (harvesters?.Count > 0)
            {
                qq = qq.Where(x => harvesters.Contains(x.LIVREU_XX));
            }

            var qqWithContracts = dalSearch.Context.Set<pengctt>();

            // This is an inner join on a composite key, so lines with no matching contract drop
            // out. Both anonymous keys need the same property names in the same order to be
            // comparable. The line side supplies string.Empty as TargetRecipient, so only
            // contracts whose DESTIN_EN equals the empty string join.
            var qqJoined = qq.Join(qqWithContracts,
                       commitment => new
                       {
                           ANNEEV_XX = commitment.ANNEEV_XX,
                           LIVREU_XX = commitment.LIVREU_XX,
                           CODSOC_SO = commitment.CODSOC_SO,
                           CODRGL_RL = commitment.CODRGL_RL,
                           CODRDT_RD = commitment.CODRDT_RD,
                           NPPESE_SU = commitment.NPPESE_SU,
                           DESTIN_XX = commitment.DESTIN_XX,
                           TargetRecipient = string.Empty
                       },
                       contract => new
                       {
                           ANNEEV_XX = contract.ANNEEV_XX,
                           LIVREU_XX = contract.LIVREU_XX,
                           CODSOC_SO = contract.CODSOC_SO,
                           CODRGL_RL = contract.CODRGL_RL,
                           CODRDT_RD = contract.CODRDT_RD,
                           NPPESE_SU = contract.NPPESE_SU,
                           DESTIN_XX = contract.DESTIN_XX,
                           TargetRecipient = contract.DESTIN_EN
                       },
                       (commitment, contract) => new { commitment, contract });


            // Groups are keyed on contract identity: year, harvester, SOCIET_TT, NUMCTT_TT and
            // INDCTT_TT. Lines from different rules, productivities or companies can therefore add
            // to one contract's total.
            var qqGrouped = qqJoined.GroupBy(x => new
            {
                x.contract.ANNEEV_XX,
                x.contract.LIVREU_XX,
                x.contract.SOCIET_TT,
                x.contract.NUMCTT_TT,
                x.contract.INDCTT_TT
            }, x => new { x.contract, x.commitment });


            // ContractArea sums each line's SURFAC_EN weighted by the contract's POURCE_TT as a
            // percentage, then rounds to four decimals and casts to decimal. For example, a line
            // of 2.5 at 40 gives 1.0 and a line of 1.23456 at 50 gives 0.61728, so the total
            // 1.61728 becomes 1.6173.
            var results = await qqGrouped
                              .Select(group => new CommitmentContractSumUp
                              {
                                  Year = group.Key.ANNEEV_XX,
                                  Harvester = group.Key.LIVREU_XX,
                                  PaymentCompany = group.Key.SOCIET_TT,
                                  ContractNumber = group.Key.NUMCTT_TT,
                                  ContractIndex = group.Key.INDCTT_TT,
                                  ContractArea = (decimal)Math.Round(group.Sum(x => (x.contract.POURCE_TT / 100.0) * x.commitment.SURFAC_EN), 4),

                              })
                              .ToListAsync();

            // The list holds one entry per contract group and is empty when nothing joins.
            return results;

        }





        /// <summary>
        /// Get aggregation of commitment by company / harvester / year / commitment rule / Productivity
        /// </summary>
        /// <param name="dal">The Dal</param>
        /// <param name="year">The year the commitment belongs to</param>
        /// <param name="company">The company to filter on (optional)</param>
        /// <param name="harvesters">A list of harvester codes to filter on (optional)</param>
        /// <returns>A list of commitments</returns>
        public async Task<IList<CommitmentSumUp>> GetSumUps(ILanteNiaDal dal, string year, string company = null, IList<string> harvesters = null)
        {


            var dalSearch = dal as IEfDal;

            // The query filters on year first. Company and harvester filters are added below only
            // when given, with an empty harvester list treated like null.
            var qq = dalSearch.Context.Set<penglig>().Where(x => x.ANNEEV_XX.Equals(year));

            if (!string.IsNullOrEmpty(company))
            {
                qq = qq.Where(x => x.CODSOC_SO.Equals(company));
            }

            if (harvesters?.Count > 0)
            {
                qq = qq.Where(x => harvesters.Contains(x.LIVREU_XX));
            }


            // These grouping columns are the same six that DeleteOrphans matches against psurfcu,
            // so each result describes one possible sum-up key. CommitedArea is the plain
            // SURFAC_EN total rounded to four decimals. For example, lines of 1.2, 0.3 and 0.05 in
            // one group give 1.55.
            var results = await qq
                              .GroupBy(x => new
                              {
                                  x.ANNEEV_XX,
                                  x.CODSOC_SO,
                                  x.LIVREU_XX,
                                  x.CODRGL_RL,
                                  x.CODRDT_RD,
                                  x.NPPESE_SU,
                              })
                              .Select(group => new CommitmentSumUp
                              {
                                  Year = group.Key.ANNEEV_XX,
                                  Company = group.Key.CODSOC_SO,
                                  Harvester = group.Key.LIVREU_XX,
                                  CommitmentRule = group.Key.CODRGL_RL,
                                  Productivity = group.Key.CODRDT_RD,
                                  IgnoreInWeighing = group.Key.NPPESE_SU,
                                  CommitedArea = (decimal)Math.Round(group.Sum(x => x.SURFAC_EN), 4),

                              })
                              .ToListAsync();

            // The list holds one entry per distinct key group and is empty when no line matches
            // the filters.
            return results;

        }

    }
}
