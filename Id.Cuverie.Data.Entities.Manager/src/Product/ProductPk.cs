/*
 * Matches produit rows whose CODPRO_PR equals the Code inherited from AbstractCodePk, read at
 * query time.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    public class ProductPk: AbstractCodePk<produit>
    {
        public override Expression<Func<produit, bool>> ToPredicate()
        {
            return x => x.CODPRO_PR == Code;
        }
    }
}
