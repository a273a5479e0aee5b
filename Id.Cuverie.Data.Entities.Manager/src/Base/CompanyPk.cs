/*
 * Single-code key for societe rows. Its predicate matches CODSOC_SO against the inherited Code as
 * an expression tree.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class CompanyPk : AbstractCodePk<societe>
    {
        public override Expression<Func<societe, bool>> ToPredicate()
        {
            return x => x.CODSOC_SO.Equals(this.Code);
        }
    }
}
