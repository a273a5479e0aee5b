/*
 * Matches appell rows whose CODAPP_AP equals the Code inherited from AbstractCodePk, read when the
 * query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    public class AppellationPk: AbstractCodePk<Model.appell>
    {
        public override Expression<Func<appell, bool>> ToPredicate()
        {
            return x => x.CODAPP_AP.Equals(Code);
        }
    }
}
