/*
 * Key for opegrp rows, built on the inherited Code, which the predicate matches against CODGRP_GO.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Operation
{
    public class OperationGroupPk : BriroDor.Base.AbstractCodePk<Model.opegrp>
    {
        #region AbstractCodePk implementation
        public override Expression<Func<Model.opegrp, bool>> ToPredicate()
            => x => x.CODGRP_GO.Equals(Code);
        #endregion
    }
}
