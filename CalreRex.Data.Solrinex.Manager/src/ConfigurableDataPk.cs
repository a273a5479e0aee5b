/*
 * Code-based key for gdonpar rows, turning its Code into a filter expression over CODDON_DP.
 */
using System.Linq.Expressions;

using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public class ConfigurableDataPk : AbstractCodePk<gdonpar>
{
    /// <summary>
    /// An expression tree rather than a delegate, so a LINQ provider can translate the filter.
    /// </summary>
    public override Expression<Func<gdonpar, bool>> ToPredicate()
        => x => x.CODDON_DP.Equals(Code);
}
