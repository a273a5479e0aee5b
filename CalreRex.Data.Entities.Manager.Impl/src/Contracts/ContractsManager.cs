/*
 * Reads contract headers (pcttent) and the related third rows (pctttie), responsible links
 * (pcttrsp, prespon) and configuration rows (pcttcnf) through the Entity Framework context reached
 * by casting the dal to IEfDal. Several methods first ask EntityRights for the companies with
 * contracts visible to the user context and return null when there are none. Queries are composed
 * as LINQ, run asynchronously, and their rows are mapped into Contract or HarvesterContractInfos
 * objects. The methods share no state of their own and can be called in any order.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Contracts;
using Id.Common.Query;
using BriroDor;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;

using CalreRex.Data.Entities.Manager.Entities;

namespace CalreRex.Data.Entities.Manager.Impl.Contracts
{
	/// <summary>
	/// Gestionnaire des contrats
	/// </summary>
	public class ContractsManager : AbstractManager<pcttent, uint>, IContractsManager
	{
		#region AbstractManager

		/// <summary>
		/// The record number NUMENR_XX is the key; a null record gives 0.
		/// </summary>
		public override uint GetKey(pcttent obj)
		{
			return obj?.NUMENR_XX ?? 0;
		}
		#endregion AbstractManager

		/// <summary>
		/// Joins each header (c0) to the third row of the same contract and third (c1), then to the
		/// rows of that contract with an empty TYPTIE_TT (c2). Only active contracts of the given
		/// year whose third in c1 is in the thirds list are kept. A null company means no company
		/// filter.
		/// </summary>
		public async Task<IList<Contract>> GetContracts(ILanteNiaDal dal,IList<string> thirds, string company, string year, UserContext context)
		{
			List<(pcttent, pctttie, string)> contracts;
			// A non-null company adds a CODSOC_SO filter; otherwise every company is searched.
			if(company != null)
			{
				var q0 = from c0 in ((IEfDal)dal).Context.Set<pcttent>()
					   join c1 in ((IEfDal)dal).Context.Set<pctttie>() on new { c0.ANNEEV_XX, c0.CODSOC_SO, c0.CODTIE_TI, c0.NUMCTT_TT, c0.INDCTT_TT } equals
																new { c1.ANNEEV_XX, c1.CODSOC_SO, c1.CODTIE_TI, c1.NUMCTT_TT, c1.INDCTT_TT }
					   join c2 in ((IEfDal)dal).Context.Set<pctttie>() on new { c1.ANNEEV_XX, c1.CODSOC_SO, c1.NUMCTT_TT, c1.INDCTT_TT } equals
																new { c2.ANNEEV_XX, c2.CODSOC_SO, c2.NUMCTT_TT, c2.INDCTT_TT }
					   where c0.ACTIVE_XX && c1.TYPTIE_TT != "" && c2.TYPTIE_TT == "" && c1.ANNEEV_XX == year && c0.CODSOC_SO == company && thirds.Contains(c1.CODTIE_TI)
					   select new { ContractData = c0, Third = c1, c2.TYPTIE_TT };
                // Materialised before building tuples, since the query provider cannot translate
                // value tuples; each contract is kept once, whatever its number of third rows.
                contracts = (await q0.ToListAsync()).DistinctBy(x => x.ContractData.NUMENR_XX).Select(x => (x.ContractData, x.Third, x.TYPTIE_TT)).ToList();
            }
            else
            {
				// Same query as the company branch, without the CODSOC_SO condition.
				var q0 = from c0 in ((IEfDal)dal).Context.Set<pcttent>()
						 join c1 in ((IEfDal)dal).Context.Set<pctttie>() on new { c0.ANNEEV_XX, c0.CODSOC_SO, c0.CODTIE_TI, c0.NUMCTT_TT, c0.INDCTT_TT } equals
																  new { c1.ANNEEV_XX, c1.CODSOC_SO, c1.CODTIE_TI, c1.NUMCTT_TT, c1.INDCTT_TT }
						 join c2 in ((IEfDal)dal).Context.Set<pctttie>() on new { c1.ANNEEV_XX, c1.CODSOC_SO, c1.NUMCTT_TT, c1.INDCTT_TT } equals
																  new { c2.ANNEEV_XX, c2.CODSOC_SO, c2.NUMCTT_TT, c2.INDCTT_TT }
						 where c0.ACTIVE_XX && c1.TYPTIE_TT != "" && c2.TYPTIE_TT == "" && c1.ANNEEV_XX == year  && thirds.Contains(c1.CODTIE_TI)
						 select new { ContractData = c0, Third = c1, c2.TYPTIE_TT };
				contracts = (await q0.ToListAsync()).DistinctBy(x => x.ContractData.NUMENR_XX).Select(x => (x.ContractData, x.Third, x.TYPTIE_TT)).ToList();
				
			}
            // Each tuple becomes a Contract built from its header; label and designation are
            // trimmed, so a null value in either would throw here.
            var ret1 = contracts.Select(h =>
				new Contract
				{
					Header = h.Item1,
					Year = h.Item1.ANNEEV_XX,
					Document = h.Item1.TYPDOC_TT,
					Company = h.Item1.CODSOC_SO,
					ContractNumber = h.Item1.NUMCTT_TT,
					ContractIndice = h.Item1.INDCTT_TT,
					ContractLabel = h.Item1.LIBCTT_TT.Trim(),
					ContractDesignation = h.Item1.DESCTT_TT.Trim(),
					HarvestMin = h.Item1.BECGARM_XX,
					HarvestMax = h.Item1.BECGARMA_XX,
					Unit = h.Item1.UNIVOLUM_TT,
					DateBegin = h.Item1.DATDBVG_TT,
					DateEnd = h.Item1.DATFNVG_TT,
					DateBeginHarvest = h.Item1.DBCONREC_TT,
					DateEndHarvest = h.Item1.FNCONREC_TT,
					HarvestPriceMin = h.Item1.PRIMINI_XX,
					HarvestPriceMax = h.Item1.PRIMAXI_XX,
					QualityPriceMin = h.Item1.PROPADE_XX,
                    GuaranteedPrice = h.Item1.PPAV_XX,
					ThirdUser = new ContractThird
					{
						ThirdId = h.Item1.CODTIE_TI,
						ThirdType = h.Item3,
					}
				}
        );
            var ret = ret1.ToList();
            return ret.Cast<Contract>().ToList();
		}

		/// <summary>
		/// Returns the active headers of the given year that carry no third (empty CODTIE_TI) and
		/// belong to a company visible to the user.
		/// </summary>
		public async Task<IList<pcttent>> GetAllBaseContracts(ILanteNiaDal dal, string year, UserContext context)
		{
			var rights = new EntityRights(dal, context);
			var q = await rights.GetAllCompanies(CompanyTypeFilter.WithContracts);
			// A result that is not an IList<string> becomes null here, so the method then returns
			// null just as for an empty list.
			var societes = q as IList<string>;
			if (societes == null || societes.Count == 0)
				return null;
			var query = from s in ((IEfDal)dal).Context.Set<pcttent>()
						where s.ACTIVE_XX && s.CODTIE_TI == "" && s.ANNEEV_XX == year && societes.Contains(s.CODSOC_SO)
						select s;

			return await query.ToListAsync();
		}


		/// <summary>
		/// Finds the active third-level headers (non-empty INDCTT_TT and CODTIE_TI) that match a
		/// base contract's year, company and number.
		/// </summary>
		public async Task<IList<pcttent>> GetHarvesterContracts(ILanteNiaDal dal, IList<BaseContract> contracts, UserContext context)
		{
			var rights = new EntityRights(dal, context);
			var q = await rights.GetAllCompanies(CompanyTypeFilter.WithContracts);
			var societes = q as IList<string>;
			if (societes == null || societes.Count == 0)
				return null;
			IQueryable<pcttent> query = from s in ((IEfDal)dal).Context.Set<pcttent>()
										where s.ACTIVE_XX
										select s;
			// Each base contract gives its own query and the queries are united, so a contract
			// matching any of them is kept; an empty list returns every active contract.
			IQueryable<pcttent> union = null;
			foreach (var c in contracts)
			{ 
				// The company-rights condition sits only inside these per-contract queries, so it
				// does not apply to the empty-list result.
				var byContract = from s in query
						where s.ACTIVE_XX && s.ANNEEV_XX == c.Year && s.CODSOC_SO == c.Company && s.NUMCTT_TT == c.ContractNumber && s.INDCTT_TT != "" && s.CODTIE_TI != "" && societes.Contains(s.CODSOC_SO)
						select s;
				union = union == null ? byContract : union.Union(byContract);
            }
            return await (union ?? query).ToListAsync();
		}
  
		
		/// <summary>
		/// For each requested contract, looks up its exact header (year, company, number, indice,
		/// third), then adds broker and press codes and names and the size and alert settings.
		/// Contracts without a match are skipped, so the result can be shorter than the input. Each
		/// contract costs several database round trips.
		/// </summary>
		public async Task<IList<HarvesterContractInfos>> GetHarvestContract(ILanteNiaDal dal, IList<HarvesterContract> contracts, UserContext context)
		{
			var setResp = ((IEfDal)dal).Context.Set<prespon>();
			var setCnf = ((IEfDal)dal).Context.Set<pcttcnf>();
			var setCourtier = ((IEfDal)dal).Context.Set<pcttrsp>();
			// The broker and press sets are the same pcttrsp set; the joins below tell them apart
			// by TYPTIE_VC "11" or "12".
			var setTiersFac = ((IEfDal)dal).Context.Set<pctttie>();
			var setPressoir = ((IEfDal)dal).Context.Set<pcttrsp>();

			var ret = new List<HarvesterContractInfos>();
			var q = ((IEfDal)dal).Context.Set<pcttent>();
			foreach (var ct in contracts)
			{
				var query = from s in q
							where s.ACTIVE_XX && s.ANNEEV_XX == ct.Year && s.CODSOC_SO == ct.Company && s.NUMCTT_TT == ct.ContractNumber && s.INDCTT_TT == ct.ContractIndice && s.CODTIE_TI == ct.ThirdId
							select s;
				// Inner joins: the contract row with an empty TYPTIE_TT gives the third whose "11"
				// and "12" responsible links are then required, so a contract lacking either link
				// yields no row.
				var qq = from s in query
						 join sf in setTiersFac
						 on new { s.ANNEEV_XX,  s.NUMCTT_TT , s.INDCTT_TT , TYPTIE_TT = "" , CODSOC_SO = s.CODSOC_SO } equals
							new { ANNEEV_XX = sf.ANNEEV_XX, NUMCTT_TT = sf.NUMCTT_TT, INDCTT_TT = sf.INDCTT_TT, TYPTIE_TT = sf.TYPTIE_TT , CODSOC_SO = sf.CODSOC_SO}
						 join co in setCourtier
						 on new { s.ANNEEV_XX, s.NUMCTT_TT, s.INDCTT_TT, sf.CODTIE_TI, TYPTIE_VC = "11" } equals
							new { ANNEEV_XX = co.ANNEEV_XX, NUMCTT_TT = co.NUMCTT_TT, INDCTT_TT = co.INDCTT_TT, co.CODTIE_TI, co.TYPTIE_VC }
						 join pr in setPressoir
						 on new { s.ANNEEV_XX, s.NUMCTT_TT, s.INDCTT_TT, sf.CODTIE_TI , TYPTIE_VC  = "12" } equals
							new { ANNEEV_XX = pr.ANNEEV_XX, NUMCTT_TT = pr.NUMCTT_TT, INDCTT_TT = pr.INDCTT_TT, pr.CODTIE_TI, pr.TYPTIE_VC }
						 select new { CodCourtier = co.CODRST_S_VC, CodPressoir = pr.CODRST_S_VC, ContractData = s };
				// Only the first matching combination is kept when several links exist.
				var item = await qq.Select(zz => new { zz.CodCourtier, zz.CodPressoir, zz.ContractData }).FirstOrDefaultAsync();
				if (item != null)
				{
					var info = new HarvesterContractInfos(ct);
					info.CodCourtier = item.CodCourtier;
					info.CodPressoir = item.CodPressoir;
					info.ContractData = item.ContractData;
					// The broker name comes from the pcttrsp row reached through prespon for the
					// broker code, year and company; no match gives an empty string.
					var queryResp = from r in setResp
									join rco in setCourtier on new { r.ANNEEV_XX, r.CODRST_S_RE, r.TYPTIE_VC } equals new { rco.ANNEEV_XX, CODRST_S_RE = rco.CODRST_S_VC, rco.TYPTIE_VC }
									where r.ANNEEV_XX == ct.Year && r.CODSOC_SO == ct.Company && r.CODRST_S_VC == item.CodCourtier && r.TYPTIE_VC == "11"
									select rco;
					info.CourtierName = await queryResp.Select(rr => rr.LIGCO_L_CO).FirstOrDefaultAsync() ?? "";
					var queryRespPr = from r in setResp
									  join rpr in setPressoir on new { r.ANNEEV_XX, r.CODRST_S_RE, r.TYPTIE_VC } equals new { rpr.ANNEEV_XX, CODRST_S_RE = rpr.CODRST_S_VC, rpr.TYPTIE_VC }
									  where r.ANNEEV_XX == ct.Year && r.CODSOC_SO == ct.Company && r.CODRST_S_VC == item.CodPressoir && r.TYPTIE_VC == "12"
									  select rpr;
					info.PressoirName = await queryRespPr.Select(rr => rr.LIGCO_L_CO).FirstOrDefaultAsync() ?? "";

					// Configuration rows of the contract with INDCNF_XX equal to 1.
					var qryCnf  = from c in setCnf
								  where c.ANNEEV_XX == ct.Year && c.CODSOC_SO == ct.Company && c.NUMCTT_TT == ct.ContractNumber && c.INDCTT_TT == ct.ContractIndice && c.INDCNF_XX == 1
								  select c;
					// With no configuration row the type's default value is returned and fails the
					// check below.
					info.Size  =  await qryCnf.Select(c => c.LIMITE_XX).FirstOrDefaultAsync();
					if(info.Size > 0)
					{
						// The alert flag is read from the first configuration row with a positive
						// SEUIL1_XX; when Size is not positive, IsUnderAlert is not set here.
						var qryAlert = from c in qryCnf where c.SEUIL1_XX > 0 select c;
						info.IsUnderAlert = await qryAlert.Select(c => c.ALERTE_XX).FirstOrDefaultAsync();
					}

					ret.Add(info);
				}
			}

			return ret;
		}
		public async Task<IList<pctttie>> GetThirdWorkWith(ILanteNiaDal dal, IList<string> thirds, string type, string year)
		{
			var set = ((IEfDal)dal).Context.Set<pctttie>();
			// The given thirds are the invoiced thirds (CODTIE_TT) of the given type; the self join
			// finds the rows of other types on the same contract, returned with the given third in
			// CODTIE_TI and the other third in CODTIE_TT.
			var query = from tie in set
						join auttie in set on new { tie.ANNEEV_XX, tie.CODSOC_SO, tie.CODTIE_TI, tie.NUMCTT_TT, tie.INDCTT_TT } equals
											  new { auttie.ANNEEV_XX, auttie.CODSOC_SO, auttie.CODTIE_TI, auttie.NUMCTT_TT, auttie.INDCTT_TT }
						where tie.ANNEEV_XX == year && tie.TYPTIE_TT == type && thirds.Contains(tie.CODTIE_TT) && auttie.TYPTIE_TT != type
						select new pctttie { ANNEEV_XX = auttie.ANNEEV_XX, CODSOC_SO = auttie.CODSOC_SO, CODTIE_TI = tie.CODTIE_TT, NUMCTT_TT = auttie.NUMCTT_TT, INDCTT_TT = auttie.INDCTT_TT, TYPTIE_TT = auttie.TYPTIE_TT, CODTIE_TT = auttie.CODTIE_TT };
			// Distinct runs on the projected columns, so several joined rows that project to the
			// same third and contract give one result.
			return await query.Distinct().ToListAsync();
		}

		/// <summary>
		/// Lists every active grower contract of the visible companies with broker and press codes
		/// and names, among the contracts that findOptions selects.
		/// </summary>
		public async Task<IList<HarvesterContractInfos>> GetAllHarvesterContracts(ILanteNiaDal dal, FindOptions findOptions, UserContext context)
		{
			// With no visible company the method returns null rather than an empty list.
			var rights = new EntityRights(dal, context);
			var companies = await rights.GetAllCompanies(CompanyTypeFilter.WithContracts);
			if (companies == null || companies.Count == 0)
				return null;

			// Broker and press are both read from pcttrsp and distinguished by the type codes in
			// the joins.
			var setCourtier = ((IEfDal)dal).Context.Set<pcttrsp>();
			var setTiersFac = ((IEfDal)dal).Context.Set<pctttie>();
			var setPressoir = ((IEfDal)dal).Context.Set<pcttrsp>();

			// The query starts from the base class query built from findOptions, then uses the
			// same joins as GetHarvestContract in a single query. A contract with several broker
			// or press links gives one entry per combination.
			var query = from s in CreateObjectQuery(dal, findOptions, false)
						join sf in setTiersFac
						on new { s.ANNEEV_XX, s.NUMCTT_TT, s.INDCTT_TT, TYPTIE_TT = "", CODSOC_SO = s.CODSOC_SO } equals
						   new { ANNEEV_XX = sf.ANNEEV_XX, NUMCTT_TT = sf.NUMCTT_TT, INDCTT_TT = sf.INDCTT_TT, TYPTIE_TT = sf.TYPTIE_TT, CODSOC_SO = sf.CODSOC_SO }
						join co in setCourtier
						on new { s.ANNEEV_XX, s.NUMCTT_TT, s.INDCTT_TT, sf.CODTIE_TI, TYPTIE_VC = "11" } equals
						   new { ANNEEV_XX = co.ANNEEV_XX, NUMCTT_TT = co.NUMCTT_TT, INDCTT_TT = co.INDCTT_TT, co.CODTIE_TI, co.TYPTIE_VC }
						join pr in setPressoir
						on new { s.ANNEEV_XX, s.NUMCTT_TT, s.INDCTT_TT, sf.CODTIE_TI, TYPTIE_VC = "12" } equals
						   new { ANNEEV_XX = pr.ANNEEV_XX, NUMCTT_TT = pr.NUMCTT_TT, INDCTT_TT = pr.INDCTT_TT, pr.CODTIE_TI, pr.TYPTIE_VC }
						where s.ACTIVE_XX && s.INDCTT_TT != "" && s.CODTIE_TI != "" && companies.Contains(s.CODSOC_SO)
						select new { ContractData = s, CodCourtier = co.CODRST_S_VC, CodPressoir = pr.CODRST_S_VC, Courtier = co, Pressoir = pr };
			// Unlike GetHarvestContract, the names come directly from the joined pcttrsp rows,
			// with no prespon lookup.
			var list = await query.ToListAsync();

			var ret = new List<HarvesterContractInfos>();
			foreach (var item in list)
			{
				// The key is rebuilt from the header so each entry carries the same fields as a
				// GetHarvestContract request.
				var ct = new HarvesterContract
				{
					Year = item.ContractData.ANNEEV_XX,
					Company = item.ContractData.CODSOC_SO,
					ContractNumber = item.ContractData.NUMCTT_TT,
					ContractIndice = item.ContractData.INDCTT_TT,
					ThirdId = item.ContractData.CODTIE_TI,
				};
				var info = new HarvesterContractInfos(ct);
				info.CodCourtier = item.CodCourtier;
				info.CodPressoir = item.CodPressoir;
				info.ContractData = item.ContractData;
				info.CourtierName = item.Courtier?.LIGCO_L_CO ?? "";
				info.PressoirName = item.Pressoir?.LIGCO_L_CO ?? "";
				ret.Add(info);
			}

			return ret;
		}

	}
}
