/*
 * Manager for butilis records keyed by NUMENR_XX. It also lists the group codes linked to a user
 * code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Base.Model;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Base.Manager.Impl;

public class UserManager : AbstractManager<butilis, uint>, IUserManager
{
    /// <summary>
    /// Reads butigrp rows whose CODUTI_UT equals the given user code and returns their CODGRP_GR
    /// values; a code with no rows gives an empty list, not null.
    /// </summary>
    public async Task<IList<string>> GetGroups(ILanteNiaDal dal, string user)
    {
        return await ((IEfDal)dal)
            .Context.Set<butigrp>().Where(
                x => x.CODUTI_UT.Equals(user))
            .Select(x => x.CODGRP_GR)
            .ToListAsync();
    }

    public override uint GetKey(butilis? obj)
    {
        if (obj != null)
            return obj.NUMENR_XX;
        return 0;

    }
}
