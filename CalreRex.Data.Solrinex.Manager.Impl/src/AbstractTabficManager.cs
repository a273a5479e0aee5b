/*
 * Base class for managers of gtabfic rows that differ only by a kind code: each subclass passes
 * its code, which the GetMandatoryCriterion override turns into a CODTAB_GT equality criterion,
 * and keys come from NUMENR_XX, with 0 for a null row.
 */
using System;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query.Criteria;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public abstract class AbstractTabficManager : AbstractManager<gtabfic, uint>, IAbstractTabficManager
    {
        private string kind;

        protected AbstractTabficManager(string kind)
        {
            this.kind = kind;
        }

        public override uint GetKey(gtabfic obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        protected override IQueryCriterion GetMandatoryCriterion()
        {
            return Criteria.Equals("CODTAB_GT", kind);
        }
    }
}
