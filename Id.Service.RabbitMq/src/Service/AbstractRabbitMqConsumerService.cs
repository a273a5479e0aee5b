/*
 * Runs as a hosted background service that consumes messages of type T from a queue bound to a
 * direct exchange and passes each one to the derived class. ExecuteAsync opens its own connection
 * and channel rather than using the pool. It then declares the queue and the exchange, binds them
 * and registers a consumer with manual acknowledgement. StopAsync deletes the queue and closes the
 * channel and connection that ExecuteAsync created.
 */
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using NLog;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using Id.Service.RabbitMq.Base;

namespace Id.Service.RabbitMq.Service;

public abstract class AbstractRabbitMqConsumerService<T> : BackgroundService
{
    private readonly RabbitMqOptions rabbitMqSettings;
    private string exchangeName;
    private string queueName;
    #region Private Fields

    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    private IConnection connection;
    private IChannel channel;

    #endregion

    #region Protected abstract methods

    /// <summary>
    /// Обработчик полученных из очереди сообщений
    /// </summary>
    /// <param name="message">Полученное сообщение из очереди</param>
    /// <returns>Результат обработки сообщения - корректно обработанно или нет</returns>
    protected abstract Task<bool> ProcessMessageAsync(RabbitMqMessage<T> message);
    #endregion

    #region Public Constructors

    /// <summary>
    /// Инициализация экземпляра класса
    /// </summary>
    /// <param name="exchangeName">Имя обменника</param>
    public AbstractRabbitMqConsumerService(string exchangeName
        , IOptions<RabbitMqOptions> rabbitMqSettings)
    {
        this.rabbitMqSettings = rabbitMqSettings.Value;
        this.exchangeName = exchangeName;
        // For example, exchange "orders" with QueueSuffix "a" gives queue "orders-a".
        queueName = exchangeName + "-" + this.rabbitMqSettings.QueueSuffix;
    }

    #endregion

    #region Protected Methods

    public override async Task StopAsync(CancellationToken cancellationToken)
    {
        if (connection != null)
        {
            // Deleted whether or not it is in use or empty, so messages still queued are lost when
            // the service stops.
            await channel.QueueDeleteAsync(queueName, false, false);
            await channel.CloseAsync();
            await channel.DisposeAsync();

            await connection.CloseAsync();
            await connection.DisposeAsync();
        }
    }

    /// <summary>
    /// Запуск фоновой работы
    /// </summary>
    /// <param name="stoppingToken">Метод для проверки, что фоновая служба запрошена к остановке</param>
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        try
        {
            var factory = new ConnectionFactory
            {
                Uri = rabbitMqSettings.Uri,
            };

            Logger.Debug("Connect to RabbitMQ instance");
            connection = await factory.CreateConnectionAsync();
            channel = await connection.CreateChannelAsync();

            Logger.Debug("Declare queue {QueueName}", queueName);
            // Not durable, not exclusive and not auto-deleted, so the queue stays until StopAsync
            // deletes it or the broker restarts.
            await channel.QueueDeclareAsync(queueName, false, false, false);

            Logger.Debug("Declare exchange {ExchangeName}", exchangeName);
            // Declaring with the same arguments is idempotent, so several instances may each
            // declare the exchange.
            await channel.ExchangeDeclareAsync(exchangeName, "direct");

            Logger.Debug("Attach queue {QueueName} to exchange {ExchangeName}", queueName, exchangeName);
            await channel.QueueBindAsync(queueName, exchangeName, null);

            Logger.Debug("Start to process messages");
            // BasicConsumeAsync returns once the consumer is registered, so ExecuteAsync finishes
            // while deliveries keep arriving until StopAsync closes the channel.
            await ConsumeMessages(channel, stoppingToken);
        }
        catch (Exception ex)
        {
            Logger.Fatal(ex, "Fail to connect to RabbitMQ instance or configure it");
            // Rethrown after logging so the failure surfaces through the hosted service's task.
            throw;
        }
    }

    private async Task ConsumeMessages(IChannel channel, CancellationToken stoppingToken)
    {
        var consumer = new AsyncEventingBasicConsumer(channel);

        consumer.ReceivedAsync += async (model, @event) =>
        {
            var body = @event.Body.ToArray();

            var stringMessage = Encoding.UTF8.GetString(body);

            bool processResult = false;

            try
            {
                // Deserialization errors and exceptions from ProcessMessageAsync both take the
                // reject path below; a JSON null body reaches the handler as a null message.
                var message = JsonSerializer.Deserialize<RabbitMqMessage<T>>(stringMessage);

                processResult = await ProcessMessageAsync(message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex,
                    $"Exception occurred while processing message from queue {queueName}: {ex.Message}");
                processResult = false;
            }

            if (processResult)
            {
                await channel.BasicAckAsync(@event.DeliveryTag, false);
            }
            else
            {
                // Requeues the message once; a message that fails again after redelivery is
                // dropped.
                await channel.BasicRejectAsync(@event.DeliveryTag, !@event.Redelivered);
            }
        };

        // With autoAck off, each delivery stays unacknowledged until the handler acks or rejects
        // it.
        await channel.BasicConsumeAsync(queueName, false, consumer);
    }

    #endregion
}
