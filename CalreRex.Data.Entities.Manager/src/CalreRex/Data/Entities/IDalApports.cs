using BriroDor.Base;

namespace CalreRex.Data.Entities;

/// <summary>
/// Wrapper of the dal on the apports database (harvest data).
/// </summary>
public interface IDalApports : IDalWrapper
{
}
