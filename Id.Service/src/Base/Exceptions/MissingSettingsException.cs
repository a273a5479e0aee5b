namespace Id.Service.Base.Exceptions;

/// <summary>
/// A setting the operation needs is not filled in.
/// </summary>
public class MissingSettingsException : BusinessException
{
    public MissingSettingsException(string message) : base(message)
    {
    }
}
