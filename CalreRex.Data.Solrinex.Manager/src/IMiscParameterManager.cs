/*
 * Manager contract for gpardiv rows whose synchronization query returns each parameter paired with
 * a gapplic.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

/// <summary>
/// Either side of the pair is nullable, so callers must check both.
/// </summary>
public class SyncParam
{
    public gpardiv? Parameter { get; set; }
    public gapplic? Application { get; set; }
}

public interface IMiscParameterManager
    : IManager<gpardiv, uint>
{
    Task<IList<SyncParam>> GetSynchronizationParameters(ILanteNiaDal dal);
}
