using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;

namespace CalreRex.Data.Solrinex.Manager.Impl;

/// <summary>
/// Gestionnaire des données personnalisées pour le type PART10
/// </summary>
public class ThirdCustomData10Manager : AbstractTabficManager, IThirdCustomData10Manager
{

    /// <summary>
    /// Binds this manager to the "PART10" code; the same string must not be reused by another
    /// custom-data manager.
    /// </summary>
    public ThirdCustomData10Manager() : base("PART10") { }
}
