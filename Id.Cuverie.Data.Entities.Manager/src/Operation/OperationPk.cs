/*
 * Key for operent rows, built on the inherited Code and matched against CODOPE_OP, the column
 * OperationDetailPk also filters on.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Operation
{
    public class OperationPk : BriroDor.Base.AbstractCodePk<Model.operent>
    {
        #region AbstractCodePk implementation
        public override Expression<Func<Model.operent, bool>> ToPredicate()
            => x => x.CODOPE_OP.Equals(Code);
        #endregion
    }
}
