/*
 * Manages pexpent expedition headers keyed by NUMENR_XX. It hands out the next number per year,
 * center and type, and purges headers and pexpdaa duty records that no pexplig line refers to.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Expeditions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Expeditions;

public class ExpeditionManager : AbstractManager<pexpent, uint>, IExpeditionManager
{
    public async Task DeleteOrphans(ILanteNiaDal dal)
    {
        DbContext context = ((IEfDal)dal).Context;
        DbSet<pexpent> source = context.Set<pexpent>();
        DbSet<pexpdaa> pexpDutyDbSet = context.Set<pexpdaa>();
        DbSet<pexplig> lignes = context.Set<pexplig>();
        // A header is orphaned when no line shares its year, center, type and number. Only the
        // record numbers are fetched here.
        IList<uint> numenrExp = await source.Where(ent => !lignes.Any(lig => ent.ANNEEV_XX == lig.ANNEEV_XX && ent.CODCEN_CN == lig.CODCEN_CN && ent.TYPENL_EX == lig.TYPENL_EX && ent.NUMENL_EX == lig.NUMENL_EX)).Select(ent => ent.NUMENR_XX).ToListAsync();
        if (numenrExp != null && numenrExp.Count > 0)
        {
            // The orphans are reloaded by those numbers and removed through this manager's
            // DeleteAllAsync.
            await DeleteAllAsync(dal, source.Where(x => numenrExp.Contains(x.NUMENR_XX)).ToList());
        }
        IList<uint> numenrAcq = await pexpDutyDbSet.Where(acq => !lignes.Any(lig => acq.ANNEEV_XX == lig.ANNEEV_XX && acq.CODCEN_CN == lig.CODCEN_CN && acq.TYPENL_EX == lig.TYPENL_EX && acq.NUMENL_EX == lig.NUMENL_EX)).Select(acq => acq.NUMENR_XX)
            .ToListAsync();
        if (numenrAcq != null && numenrAcq.Count > 0)
        {
            // Duty records use the same orphan test but are deleted through
            // IExpeditionDutyManager.
            await ManagerFactory.GetManager<IExpeditionDutyManager>().DeleteAllAsync(dal, pexpDutyDbSet.Where(x => numenrAcq.Contains(x.NUMENR_XX)).ToList());
        }
    }

    public override uint GetKey(pexpent obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }

    public async Task<string> GetNextCounter(ILanteNiaDal dal, string year, string center, string type)
    {
        int counter = 0;
        // The maximum is compared as text, which follows numeric order while stored numbers keep
        // the 10-digit zero padding produced below.
        string w = await ((IEfDal)dal).Context.Set<pexpent>().Where((pexpent ent) => ent.ANNEEV_XX.Equals(year) && ent.CODCEN_CN.Equals(center) && ent.TYPENL_EX.Equals(type)).MaxAsync(x => x.NUMENL_EX);
        if (!string.IsNullOrEmpty(w))
        {
            // A null, empty or non-numeric maximum leaves counter at 0, so the result is
            // 0000000001.
            int.TryParse(w, out counter);
        }
        int num;
        counter = (num = counter + 1);
        // For example, a maximum of 0000000041 parses to 41 and returns 0000000042.
        return num.ToString().PadLeft(10, '0');
    }
}
