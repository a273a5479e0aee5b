/*
 * Turns a code-only business key into the SplittingTypePk primary key for fractyp, carrying the
 * same Code.
 */
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Marc
{
    public class SplitTypeKey : AbstractCodeBusinessKey<fractyp>
    {
        public override IPrimaryKey<fractyp> ToPrimaryKey()
            => new SplittingTypePk { Code = this.Code };
    }
}
