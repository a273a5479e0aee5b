/*
 * Reads one year's harvest duty totals per contract from the EF Core context behind the data
 * access layer, limited to the companies the user context is authorized for. Both queries first
 * fetch the authorized companies, then filter pdrcont rows by year, company and non-zero kilos.
 * They group the rows by year, deliverer, rule, ranking and contract and sum area and kilos per
 * group. One query matches rows on their own deliverer. The other matches rows whose contract
 * lists one of the given thirds as press. The dal must implement IEfDal, or the cast throws.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

#pragma warning disable CS1591
namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Duty
{
    public class ContractHarvestDutiesManager : AbstractManager<pdrcont, uint>, IContractHarvestDutiesManager
    {
        /// <summary>
        /// The key is NUMENR_XX. A null object yields 0, the default for uint.
        /// </summary>
        public override uint GetKey(pdrcont obj)
        {
            return obj?.NUMENR_XX ?? default;
        }

        public async Task<IList<HarvestDuties>> GetDutiesByHarvester(ILanteNiaDal dal, IList<string> thirds, string year, UserContext context)
        {
            IList<string> companies = await (new EntityRights(dal, context)).GetAuthorizedCompanies();
            // No authorized company returns null, not an empty list, and the query never runs, so
            // callers must tell null apart from "no duties".
            if (companies == null || companies.Count == 0)
                return null;

            DbSet<pcttent> cttents = ((IEfDal)dal).Context.Set<pcttent>();

            // This is an inner join, so a pdrcont row is kept only when a pcttent header exists
            // for the same year, company, deliverer, contract number and index.
            var yearThirds = from drcont in ((IEfDal)dal).Context.Set<pdrcont>()
                join cttent in cttents
                    on new { drcont.ANNEEV_XX, societe = drcont.SOCIET_TT, tiers = drcont.LIVREU_XX, drcont.NUMCTT_TT, drcont.INDCTT_TT } // Trick pour enlever les doublons sur la meême année
                    equals new { cttent.ANNEEV_XX, societe = cttent.CODSOC_SO, tiers = cttent.CODTIE_TI, cttent.NUMCTT_TT, cttent.INDCTT_TT }
                where thirds.Contains(drcont.LIVREU_XX) && drcont.ANNEEV_XX == year && companies.Contains(drcont.SOCIET_TT) &&
                    (drcont.KILDRO_DR != 0 || drcont.KILLIV_DR != 0) // On n'affiche pas les cas avec 0 en kilo livré et 0 en droit
                group new { drcont, cttent } by new
                {
                    // CODSOC_SO equals SOCIET_TT through the join. For example, two rows with
                    // areas 1.5 and 2 and kilos 100 and 0 in one group give a single entry with
                    // area 3.5 and 100 kilos.
                    drcont.ANNEEV_XX,
                    drcont.LIVREU_XX,
                    drcont.CODRGL_RL, // Grouping for each type of rights
                    drcont.CODAPP_AP,
                    cttent.CODSOC_SO,
                    cttent.NUMCTT_TT,
                    cttent.INDCTT_TT
                } into grouping
                select new HarvestDuties {
                    Year = grouping.Key.ANNEEV_XX,
                    Contract = new SimpleContract {
                        Year = grouping.Key.ANNEEV_XX,
                        Company = grouping.Key.CODSOC_SO,
                        Number = grouping.Key.NUMCTT_TT,
                        Index = grouping.Key.INDCTT_TT
                    },
                    Third = grouping.Key.LIVREU_XX,
                    CommitmentRule = grouping.Key.CODRGL_RL,
                    Ranking = grouping.Key.CODAPP_AP,
                    TotalArea = grouping.Sum(s => s.drcont.SURFCO_SU),
                    TotalKilos = grouping.Sum(k => k.drcont.KILDRO_DR)
                };

            // EF translates and runs the query here, turning both Contains calls into IN lists. An
            // empty thirds list gives an empty result.
            return await yearThirds.ToListAsync();
        }

        /// <summary>
        /// Same sums as <see cref="GetDutiesByHarvester"/>, for the contracts whose press (third of
        /// type "P" on the contract) is one of the given thirds.
        /// </summary>
        public async Task<IList<HarvestDuties>> GetDutiesByPress(ILanteNiaDal dal, IList<string> third, string year, UserContext context)
        {
            IList<string> companies = await (new EntityRights(dal, context)).GetAuthorizedCompanies();
            if (companies == null || companies.Count == 0)
                return null;

            var efContext = ((IEfDal)dal).Context;
            // The press table joins on contract fields only. The "P" type and the thirds list are
            // applied in the where clause.
            var duties = from drcont in efContext.Set<pdrcont>()
                join press in efContext.Set<pctttie>()
                    on new { drcont.ANNEEV_XX, societe = drcont.SOCIET_TT, drcont.NUMCTT_TT, drcont.INDCTT_TT }
                    equals new { press.ANNEEV_XX, societe = press.CODSOC_SO, press.NUMCTT_TT, press.INDCTT_TT }
                where press.TYPTIE_TT == "P" && third.Contains(press.CODTIE_TI) && drcont.ANNEEV_XX == year && companies.Contains(drcont.SOCIET_TT) &&
                    (drcont.KILDRO_DR != 0 || drcont.KILLIV_DR != 0)
                group drcont by new { drcont.ANNEEV_XX, drcont.LIVREU_XX, drcont.CODRGL_RL, drcont.CODAPP_AP, drcont.SOCIET_TT, drcont.NUMCTT_TT, drcont.INDCTT_TT } into grouping
                select new HarvestDuties {
                    Year = grouping.Key.ANNEEV_XX,
                    Contract = new SimpleContract {
                        Year = grouping.Key.ANNEEV_XX,
                        Company = grouping.Key.SOCIET_TT,
                        Number = grouping.Key.NUMCTT_TT,
                        Index = grouping.Key.INDCTT_TT
                    },
                    Third = grouping.Key.LIVREU_XX,
                    CommitmentRule = grouping.Key.CODRGL_RL,
                    Ranking = grouping.Key.CODAPP_AP,
                    TotalArea = grouping.Sum(s => s.SURFCO_SU),
                    TotalKilos = grouping.Sum(k => k.KILDRO_DR)
                };

            return await duties.ToListAsync();
        }
    }
}
