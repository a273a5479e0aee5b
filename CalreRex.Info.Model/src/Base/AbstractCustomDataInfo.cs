namespace CalreRex.Info.Model.Base;

/// <summary>
/// Business object to manage custom data: contains all informations about the custom data object (TABFIC).
/// </summary>
public abstract class AbstractCustomDataInfo : AbstractTabficInfo
{
  #region Constructor
  /// <summary>
  /// Abstract base for custom data objects; it adds nothing to AbstractTabficInfo and only lets
  /// subclasses be constructed.
  /// </summary>
  protected AbstractCustomDataInfo()
  {
    // Nothing to initialize
  }
  #endregion
}
