/*
 * Matches fampro rows whose CODFPR_FP equals the Code inherited from AbstractCodePk, read at query
 * time.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    public class ProductFamilyPk: AbstractCodePk<fampro>
    {
        public override Expression<Func<fampro, bool>> ToPredicate()
        {
            return x => x.CODFPR_FP == Code;
        }
    }
}
