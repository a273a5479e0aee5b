using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Entities;

/// <summary>
/// A company is identified by its code.
/// </summary>
public class CompanyPk : AbstractCodePk<psociet>
{
    public override Expression<Func<psociet, bool>> ToPredicate()
    {
        return x => x.CODSOC_SO.Equals(Code);
    }
}
