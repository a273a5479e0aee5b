/*
 * Matches cuve rows whose CODCUV_CU equals the inherited Code, read when the query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Tank
{
    public class TankPk: AbstractCodePk<cuve>
    {
        public override Expression<Func<cuve, bool>> ToPredicate()
        {
            return x => x.CODCUV_CU == Code;
        }
    }
}
