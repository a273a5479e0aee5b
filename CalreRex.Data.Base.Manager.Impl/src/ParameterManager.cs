/*
 * Manager for bpargen records keyed by NUMENR_XX; GetKey maps a null record to 0 rather than
 * throwing.
 */
using System.Linq.Expressions;
using CalreRex.Data.Base.Model;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Base.Manager.Impl;

public class ParameterManager : AbstractManager<bpargen, uint>, IParameterManager {
    public override uint GetKey(bpargen? obj) {
        return obj?.NUMENR_XX ?? 0;
    }
}
