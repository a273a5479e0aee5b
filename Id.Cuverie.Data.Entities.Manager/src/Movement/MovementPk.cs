/*
 * Single-column key for mvtent, the header type that MovementData holds; the predicate matches
 * NUMMVT_MV against the inherited Identifier.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementPk : BriroDor.Base.AbstractIdentifierPk<Model.mvtent>
    {
        #region AbstractIdentifierPk implementation
        public override Expression<Func<Model.mvtent, bool>> ToPredicate()
            => x => x.NUMMVT_MV.Equals(Identifier);
        #endregion
    }
}
