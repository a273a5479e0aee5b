using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;

namespace CalreRex.Data.Solrinex.Manager.Impl;

/// <summary>
/// Gestionnaire des données personnalisées pour le type PART09
/// </summary>
public class ThirdCustomData09Manager : AbstractTabficManager, IThirdCustomData09Manager
{
    /// <summary>
    /// Binds this manager to the "PART09" code; instances differ from the other custom-data
    /// managers only by this string.
    /// </summary>
    public ThirdCustomData09Manager() : base("PART09") { }
}
