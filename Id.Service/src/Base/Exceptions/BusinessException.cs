using System.Runtime.Serialization;

namespace Id.Service.Base.Exceptions;

/// <summary>
/// Failure of a business rule; answered with 400 and described to the client with its optional
/// informations.
/// </summary>
[Serializable]
public class BusinessException : Exception
{
    public BusinessExceptionInformations? Informations { get; set; }

    public BusinessException()
    {
    }

    public BusinessException(string message) : base(message)
    {
    }

    public BusinessException(string message, Exception innerException) : base(message, innerException)
    {
    }

#pragma warning disable SYSLIB0051
    protected BusinessException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
#pragma warning restore SYSLIB0051
}

public class BusinessExceptionInformations
{
    public int ErrorCode { get; set; }
    public string? Message { get; set; }
    public object? AdditionalData { get; set; }
}
