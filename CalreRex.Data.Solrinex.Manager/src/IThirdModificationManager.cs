using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

/// <summary>
/// Manager for the queued third patches, applied later.
/// </summary>
public interface IThirdModificationManager
    : IManager<gtieptc, uint>
{
}
