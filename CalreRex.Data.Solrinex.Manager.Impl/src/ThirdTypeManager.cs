using CalreRex.Data.Solrinex.Model;

namespace CalreRex.Data.Solrinex.Manager.Impl;

/// <summary>
/// Gestionnaire du type de tiers.
/// </summary>
public class ThirdTypeManager : AbstractTabficManager, IThirdTypeManager
{
    /// <summary>
    /// Lookup table keyed by the "TYPTIE" code.
    /// </summary>
    public ThirdTypeManager() : base("TYPTIE") { }
}
