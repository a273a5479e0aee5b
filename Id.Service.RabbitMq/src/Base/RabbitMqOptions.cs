namespace Id.Service.RabbitMq.Base;

public sealed class RabbitMqOptions
{
    /// <summary>
    /// URL брокера сообщений
    /// </summary>
    public Uri Uri
    {
        get;
        set;
    }

    /// <summary>
    /// Суффикс имени очереди
    /// </summary>
    public string QueueSuffix
    {
        get;
        set;
    }
}
