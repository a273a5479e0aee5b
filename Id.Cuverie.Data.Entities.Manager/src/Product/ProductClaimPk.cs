/*
 * Matches revend rows whose CODREV_RV equals the Code inherited from AbstractCodePk, read when the
 * query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    public class ProductClaimPk: AbstractCodePk<revend>
    {
        public override Expression<Func<revend, bool>> ToPredicate()
        {
            return x => x.CODREV_RV.Equals(Code);
        }
    }
}
