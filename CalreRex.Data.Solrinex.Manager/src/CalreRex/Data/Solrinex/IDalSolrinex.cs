using BriroDor.Base;

namespace CalreRex.Data.Solrinex;

/// <summary>
/// Wrapper of the dal on the Solrinex database (thirds, companies, lookup tables).
/// </summary>
public interface IDalSolrinex : IDalWrapper
{
}
