/*
 * Key for mvtpla rows, matched on NUMMVT_MV against the inherited Identifier; MovementPk uses the
 * same column and member for mvtent.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementSchedulePk : BriroDor.Base.AbstractIdentifierPk<Model.mvtpla>
    {
        #region AbstractIdentifierPk implementation
        public override Expression<Func<Model.mvtpla, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(Identifier);
        #endregion
    }
}
