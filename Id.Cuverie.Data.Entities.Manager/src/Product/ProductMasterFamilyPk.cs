/*
 * Matches gfampro rows whose CODGFP_GP equals the Code inherited from AbstractCodePk, read when
 * the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    public class ProductMasterFamilyPk: AbstractCodePk<gfampro>
    {
        public override Expression<Func<gfampro, bool>> ToPredicate()
        {
            return x => x.CODGFP_GP == Code;
        }
    }
}
