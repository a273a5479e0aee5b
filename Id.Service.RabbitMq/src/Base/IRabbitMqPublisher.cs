namespace Id.Service.RabbitMq.Base;

public interface IRabbitMqPublisher
{
    /// <summary>
    /// Публикует сообщение в RabbitMQ
    /// </summary>
    /// <param name="message">Сообщение</param>
    /// <param name="queueName">Имя очереди</param>
    /// <typeparam name="T">Тип сообщения</typeparam>
    Task PublishMessageToExchangeAsync<T>(RabbitMqMessage<T> message, string queueName);

    /// <summary>
    /// Публикует сообщение в RabbitMQ
    /// </summary>
    /// <param name="message">Сообщение</param>
    /// <param name="queueName">Имя очереди</param>
    /// <typeparam name="T">Тип сообщения</typeparam>
    Task PublishMessageToQueueAsync<T>(RabbitMqMessage<T> message, string queueName);
}
