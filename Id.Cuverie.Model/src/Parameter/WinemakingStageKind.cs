namespace Id.Cuverie.Model.Parameter;

/// <summary>
/// Particularity of a step of winemaking.
/// </summary>
public enum WinemakingStageKind
{
    /// <summary>
    /// Values start at 1, so a default of 0 matches no member.
    /// </summary>
    None = 1,

    Optionnal = 2,

    Mandatory = 3
}
