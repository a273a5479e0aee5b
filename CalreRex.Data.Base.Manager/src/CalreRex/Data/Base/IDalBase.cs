using BriroDor.Base;

namespace CalreRex.Data.Base;

/// <summary>
/// Wrapper of the dal on the base database (users, rights, parameters).
/// </summary>
public interface IDalBase : IDalWrapper
{
}
