using BriroDor.Base;

namespace Id.Service.RabbitMq.Base;

/// <summary>
/// Envelope serialised as JSON with the tenant alongside the payload.
/// </summary>
public class RabbitMqMessage<T>
{
    /// <summary>
    /// Информация о разделе мастер-данных
    /// </summary>
    public TenantInfo Tenant
    {
        get;
        set;
    }

    public T Message
    {
        get;
        set;
    }
}
