/*
 * Turns plande rows into planrg lines, merging rows that resolve to the same set of regrouping
 * codes. GetGroupingLine builds a candidate with InitializePlanrgLine. It returns the line in the
 * caller's list that matches the candidate on fourteen fields, or appends the candidate and
 * returns it. InitializePlanrgLine resolves the third party, splitting type, grape, vineyard-grape
 * link, vineyard family, appellation and claim through per-entity caches, which are created in the
 * constructor and live as long as the helper.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Planning;

internal class GroupingHelper
{
    private readonly IDalCuverie dal;
    private Id.Common.Tools.ICache<IPrimaryKey<tiers>, tiers> tiersCache;
    private readonly Id.Common.Tools.ICache<IPrimaryKey<cru>, cru> cruCache;
    private readonly Id.Common.Tools.ICache<IPrimaryKey<fractyp>, fractyp> fractypCache;
    private readonly Id.Common.Tools.ICache<IPrimaryKey<cepage>, cepage> cepageCache;
    private readonly Id.Common.Tools.ICache<IPrimaryKey<famcru>, famcru> famcruCache;
    private readonly Id.Common.Tools.ICache<IPrimaryKey<crucep>, crucep> crucepCache;
    private readonly Id.Common.Tools.ICache<IPrimaryKey<appell>, appell> appellCache;
    private readonly Id.Common.Tools.ICache<IPrimaryKey<revend>, revend> revendCache;
    /// <summary>
    /// The fallback claim code is read once, in the constructor, and replaces a row's own claim
    /// when the appellation or splitting type does not let that claim carry through.
    /// </summary>
    private readonly string defaultClaim;

    public GroupingHelper(IDalCuverie dal)
    {
        this.dal = dal;
        tiersCache = ManagerFactory.CreateDataCache<tiers, IThirdManager>(dal.Dal);
        cruCache = ManagerFactory.CreateDataCache<cru, IVineyardManager>(dal.Dal);
        fractypCache = ManagerFactory.CreateDataCache<fractyp, ISplitTypeManager>(dal.Dal);
        cepageCache = ManagerFactory.CreateDataCache<cepage, IGrapeManager>(dal.Dal);
        famcruCache = ManagerFactory.CreateDataCache<famcru, IVineyardFamilyManager>(dal.Dal);
        crucepCache = ManagerFactory.CreateDataCache<crucep, IVineyardGrapeManager>(dal.Dal);
        appellCache = ManagerFactory.CreateDataCache<appell, IAppellationManager>(dal.Dal);
        revendCache = ManagerFactory.CreateDataCache<revend, IProductClaimManager>(dal.Dal);

        var helper = new ParametersHelper(dal.Dal);
        // A constructor cannot await, so .Result blocks until the parameter has been read.
        defaultClaim = helper.GetStringParameter("PAR_CODREV", "01").Result;
    }

    /// <summary>
    /// Rows that match the same key get the same planrg instance back, so any totals the caller
    /// adds to it pile up on one shared line.
    /// </summary>
    internal async Task<planrg> GetGroupingLine(IList<planrg> lines, plande det)
    {
        var line = await InitializePlanrgLine(det);
        var candidate = line;
        // The match uses the regrouping codes computed for the candidate, not the raw row codes,
        // so rows with different appellations that share a regrouping code still merge.
        var elt = lines.FirstOrDefault(x => x.CODTIE_TI.Equals(candidate.CODTIE_TI)
                                            && x.DATENL_PL.Equals(candidate.DATENL_PL)
                                            && x.HEUENL_PL.Equals(candidate.HEUENL_PL)
                                            && x.NOENLV_PV.Equals(candidate.NOENLV_PV)
                                            && x.CODCUV_CU.Equals(candidate.CODCUV_CU)
                                            && x.REGAPP_AP.Equals(candidate.REGAPP_AP)
                                            && x.REGTFR_FT.Equals(candidate.REGTFR_FT)
                                            && x.REGPUR_FC.Equals(candidate.REGPUR_FC)
                                            && x.REGFCR_FC.Equals(candidate.REGFCR_FC)
                                            && x.REGREV_RV.Equals(candidate.REGREV_RV)
                                            && x.TYPMAR_PL.Equals(candidate.TYPMAR_PL)
                                            && x.CODSIT_SE.Equals(candidate.CODSIT_SE)
                                            && x.NUMMVT_MV.Equals(candidate.NUMMVT_MV)
                                            && x.NUMREG_PV.Equals(candidate.NUMREG_PV)
                                       );
        // On no match, the candidate itself is added, and later rows with the same key find this
        // instance.
        if (elt == null)
        {
            lines.Add(candidate);
            return candidate;
        }

        return elt;
    }

    private async Task<planrg> InitializePlanrgLine(plande det)
    {
        var centre = await tiersCache.Get(new ThirdPk {Code = det.CODTIE_TI});
        await cruCache.Get(new VineyardPk {Code = det.CODCRU_CR});
        var ft = await fractypCache.Get(new SplittingTypePk {Code = det.CODTFR_FT});
        var cep = await cepageCache.Get(new GrapePk {Code = det.CODCEP_CE});
        var cc = await crucepCache.Get(new VineyardGrapePk {Vineyard = det.CODCRU_CR, GrapeVariety = det.CODCEP_CE});
        var fc = await famcruCache.Get(new VineyardFamilyPk {Code = cc.CODFCR_FC});
        var ap = await appellCache.Get(new AppellationPk {Code = det.CODAPP_AP});

        var result = new planrg
        {
            CODTIE_TI = det.CODTIE_TI,
            SECTEU_TI = centre.SECTEU_TI,
            DEPART_PG = centre.CODPOS_TI[..2],
            CODPOS_TI = centre.CODPOS_TI,
            NOENLV_PV = det.NOENLV_PV,
            DATENL_PL = det.DATENL_PL,
            HEUENL_PL = det.HEUENL_PL,
            CODSIT_SE = det.CODSIT_SE,
            TYPMAR_PL = det.TYPMAR_PL,
            CODSOC_SO = "",
            CODCAT_CX = det.CODCAT_CX,
            NOTOUR_PV = det.NOTOUR_PV,
            NUMMVT_MV = det.NUMMVT_MV,
            NUMREG_PV = det.NUMREG_PV,
            PREGRP_MV = det.PREGRP_MV,
            CODCIT_CI = det.CODCIT_CI,
            VOYAGE_PV = det.VOYAGE_PV,
            CODCUV_CU = det.CODCUV_CU,
            ENLEVE_PV = det.ENLEVE_PV
        };

        // The claim is chosen in three ways. If both the appellation and the splitting type have
        // their REVCHG flag set, the row's own code is kept. Otherwise, if the row has a claim,
        // the default claim is used instead, so row "05" with either flag off becomes the default
        // claim. If the row has no claim, none is used.
        string revendCode = null;
        if (Id.Common.Mapping.MappingTools.StringToBool(ap.REVCHG_AP)
            && Id.Common.Mapping.MappingTools.StringToBool(ft.REVCHG_FT))
        {
            revendCode = det.CODREV_RV;
        }
        else if (!string.IsNullOrEmpty(det.CODREV_RV))
        {
            revendCode = defaultClaim;
        }

        if (!string.IsNullOrEmpty(revendCode))
        {
            var v = await revendCache.Get(new ProductClaimPk {Code = revendCode});
            // If the claim code is not found, REGREV_RV is left unset, and it is matched in that
            // state.
            if (v != null)
            {
                // A claim with no regrouping code of its own groups under its own code.
                result.REGREV_RV = !string.IsNullOrEmpty(v.REGREV_RV) ? v.REGREV_RV : v.CODREV_RV;
            }
        }

        // The appellation's regrouping code is used when present; otherwise the row's raw
        // appellation code stands in.
        if (!string.IsNullOrEmpty(ap.REGAPP_AP))
        {
            result.REGAPP_AP = ap.REGAPP_AP;
        }
        else
        {
            result.REGAPP_AP = det.CODAPP_AP;
        }

        if (!string.IsNullOrEmpty(ft.REGTFR_FT))
        {
            result.REGTFR_FT = ft.REGTFR_FT;
        }
        else
        {
            result.REGTFR_FT = det.CODTFR_FT;
        }

        // With the splitting type's INIFCR flag set, the family key is built from the splitting
        // type's regrouping code plus the grape colour. For example, "RG" and "R" give "RGR", and
        // that value is used for both REGFCR_FC and REGPUR_FC.
        if (Id.Common.Mapping.MappingTools.StringToBool(ft.INIFCR_FT))
        {
            result.REGFCR_FC = ft.REGTFR_FT + cep.COULEU_CE;
            result.REGPUR_FC = result.REGFCR_FC;
        }
        else
        {
            result.REGFCR_FC = !string.IsNullOrEmpty(fc.REGFCR_FC) ? fc.REGFCR_FC : cc.CODFCR_FC;
            // With CRUPUR set on the vineyard-grape link, REGPUR_FC is the vineyard code;
            // otherwise it equals the family key.
            result.REGPUR_FC = Id.Common.Mapping.MappingTools.StringToBool(cc.CRUPUR_CC)
                ? det.CODCRU_CR
                : result.REGFCR_FC;
            var modulesManager = await ModulesManager.GetInstance(dal.Tenant);
            // This module check, when true, forces REGPUR_FC to the vineyard code and overrides
            // the CRUPUR choice just made.
            if (modulesManager.HasSpecific("ALDEREN", "QUADABEX"))
            {
                result.REGPUR_FC = det.CODCRU_CR;
            }
        }

        return result;
    }
}
