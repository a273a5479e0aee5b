using CalreRex.Info.Model.Base;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Class to parse product's identifier.
/// </summary>
public class ProductIdentifier : BaseIdentifier
{
  #region Constructor
  /// <summary>
  /// Product identifier with only the shared identifier fields.
  /// </summary>
  public ProductIdentifier()
  {
    // Nothing to initialize
  }
  #endregion
}
