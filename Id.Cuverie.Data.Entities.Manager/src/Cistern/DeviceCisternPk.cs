/*
 * Single-code key for devcit rows. Its predicate matches DEVICE_XX against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    public class DeviceCisternPk : AbstractCodePk<devcit>
    {
        public override Expression<Func<devcit, bool>> ToPredicate()
        {
            return x => x.DEVICE_XX.Equals(this.Code);
        }
    }
}
