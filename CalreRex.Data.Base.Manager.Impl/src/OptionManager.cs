/*
 * Manager for bparmenu records keyed by NUMENR_XX. It can also fetch a single option by
 * application name and option name.
 */
using System.Linq.Expressions;
using CalreRex.Data.Base.Model;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Base.Manager.Impl;

public class OptionManager : AbstractManager<bparmenu, uint>, IOptionManager {
    public override uint GetKey(bparmenu? obj) {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <summary>
    /// Casts the DAL to IEfDal, so a DAL without an EF context throws InvalidCastException. Returns
    /// the first row matching both names, or null when none matches.
    /// </summary>
    public Task<bparmenu?> GetOption(ILanteNiaDal dal, string application, string option) {
        return ((IEfDal)dal)
            .Context.Set<bparmenu>().Where(
                opt => opt.NOMAPP_XX == application && opt.NOMOPT_PM == option)
            .FirstOrDefaultAsync();
    }
}
