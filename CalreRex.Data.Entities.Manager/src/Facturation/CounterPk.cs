using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation;

/// <summary>
/// A document counter is kept per counter type and year.
/// </summary>
public class CounterPk : AbstractCodePk<pcptfac>
{
    public required string Year { get; set; }

    public override Expression<Func<pcptfac, bool>> ToPredicate()
    {
        return x => x.CODTYP_TC.Equals(Code) && x.ANNEEV_XX.Equals(Year);
    }
}
