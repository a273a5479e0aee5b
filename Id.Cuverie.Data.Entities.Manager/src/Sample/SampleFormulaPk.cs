/*
 * Matches anaform rows whose CODFOR_FO equals the Code inherited from AbstractCodePk, read when
 * the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleFormulaPk: AbstractCodePk<anaform>
    {
        public override Expression<Func<anaform, bool>> ToPredicate()
        {
            return x => x.CODFOR_FO.Equals(Code);
        }
    }
}
