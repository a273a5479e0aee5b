/*
 * Reads report configuration headers (petaent) for one NATURE_EE value, which subclasses fix
 * through the constructor, and attaches their detail rows (petadet). GetMandatoryCriterion and
 * GetDefaultOrder are overrides that the inherited AbstractManager uses, so queries keep that
 * nature and sort by ORDRES_XX, then CODETA_EE. GetReports first loads the headers as
 * FusionReportData wrappers. It then loads, in one more query, every detail whose CODETA_EE
 * matches a loaded header, and hands each detail to its header.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// This class is a base manager used to process <see cref="petaent"> Fusion Report configuration</see>.
/// </summary>
public abstract class AbstractFusionReportManager : AbstractManager<petaent, uint>, IFusionReportManager
{
    #region protected properties ........

    /// <summary>
    /// Document Type
    /// </summary>
    public string Nature { get; protected set; }

    #endregion ...

    protected AbstractFusionReportManager(string nature)
    {
        this.Nature = nature;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(petaent? obj)
    {
        // A null header yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetMandatoryCriterion"/>
    protected override IQueryCriterion? GetMandatoryCriterion()
    {
        return Criteria.Equals("NATURE_EE", Nature);
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        return "it.ORDRES_XX, it.CODETA_EE";
    }

    #region IFusionReportManager implementtion

    public async Task<IList<FusionReportData>> GetReports(ILanteNiaDal dal, Id.Common.Query.FindOptions options)
    {
        // The explicit cast throws InvalidCastException when the layer passed in is not an IEfDal.
        IEfDal eDal = (IEfDal)dal;

        IList<FusionReportData> result = await this.CreateQueryable(dal, options).Select(x => new FusionReportData { Header = x }).ToListAsync();

        // With no headers, the detail query is skipped and the empty list is returned as it is.
        if (result == null || result.Count == 0) return result;

        IList<string> codes = result.Select(x=>x.Header.CODETA_EE).ToList();

        // One query for all headers, filtered by the collected codes, instead of one query per
        // header.
        List<petadet> details = await eDal.Context.Set<petadet>().Where(det=>codes.Contains(det.CODETA_EE)).ToListAsync();

        foreach(var det in details)
        {
            // This is a linear search for each detail, and the first header with an equal code
            // gets it. If two headers shared a code, the second would get no details.
            FusionReportData? target = result.FirstOrDefault(x => x.Header.CODETA_EE.Equals(det.CODETA_EE));

            // The list is created on the first matching detail. Headers with no details keep
            // whatever Details value FusionReportData starts with.
            if (target?.Details == null) target!.Details = [];

            target!.Details.Add(det);
        }

        return result;
    }

    #endregion
}
