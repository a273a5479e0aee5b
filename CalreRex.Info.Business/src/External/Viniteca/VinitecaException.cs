namespace CalreRex.Info.Business.External.Viniteca;

/// <summary>
/// Error of a call to Viniteca.
/// </summary>
public class VinitecaException(string message) : Exception(message)
{
}
