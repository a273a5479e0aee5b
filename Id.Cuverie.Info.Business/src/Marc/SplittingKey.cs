/*
 * Turns a code-only business key into the SplittingPk primary key for fraction, carrying the same
 * Code.
 */
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Marc
{
    public class SplittingKey : AbstractCodeBusinessKey<fraction>
    {
        public override IPrimaryKey<fraction> ToPrimaryKey()
            => new SplittingPk { Code = this.Code };
    }
}
