/*
 * Base manager for bprofil records, which share one table and differ by a profile type code. Each
 * subclass passes its code to the constructor. That code is returned as the mandatory criterion on
 * PRFTYP_PF, and results are ordered by ORDRES_XX, then PRFNUM_PF.
 */
using System.Linq.Expressions;
using CalreRex.Data.Base.Model;
using Id.Common.Query.Criteria;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Base.Manager.Impl;

public abstract class AbstractProfilesManager : AbstractManager<bprofil, uint>, IProfilesManager {
    public string ProfilType { get; protected set; }
    public object EntityName { get; private set; }

    protected AbstractProfilesManager(string profilType) {
        ProfilType = profilType;
    }

    /// <summary>
    /// A null record yields key 0.
    /// </summary>
    public override uint GetKey(bprofil? obj) {
        if (obj != null)
            return obj.NUMENR_XX;
        return 0;
    }

    protected override IQueryCriterion? GetMandatoryCriterion() {
        return Criteria.Equals("PRFTYP_PF", ProfilType);
    }

    protected override string GetDefaultOrder() {
        return "it.ORDRES_XX, it.PRFNUM_PF";
    }
}
