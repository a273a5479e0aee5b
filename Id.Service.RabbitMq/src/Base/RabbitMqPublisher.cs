/*
 * Publishes a message as UTF-8 JSON, marked persistent, through a pooled connection for the
 * configured broker URI. The two public methods differ only in routing. One sends to the named
 * exchange with an empty routing key. The other sends to the default exchange with the queue name
 * as routing key. Each publish opens its own channel, disposes it afterwards and returns the
 * connection to the pool, even when publishing fails.
 */
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Options;
using NLog;
using RabbitMQ.Client;

namespace Id.Service.RabbitMq.Base;

public class RabbitMqPublisher : IRabbitMqPublisher
{
    private readonly RabbitMqConnectionProvider connectionProvider;
    static ILogger Logger = LogManager.GetCurrentClassLogger();
    private readonly RabbitMqOptions options;

    public RabbitMqPublisher(RabbitMqConnectionProvider connectionProvider, IOptions<RabbitMqOptions> options)
    {
        this.connectionProvider = connectionProvider;
        this.options = options.Value;
    }

    private async Task PublishTo<T>(RabbitMqMessage<T> message, Func<IChannel, byte[], BasicProperties, Task> publishAction)
    {
        RabbitMqConnectionPool pool = await connectionProvider.GetConnectionPool(options);
        IConnection connection = null;

        // Outside the try, so a failure to get a connection reaches the caller and there is
        // nothing to return to the pool.
        connection = await pool.GetConnection();

        try
        {
            using IChannel channel = await connection.CreateChannelAsync();

            string serializedMessage = JsonSerializer.Serialize(message);
            byte[] body = Encoding.UTF8.GetBytes(serializedMessage);

            BasicProperties properties = new BasicProperties
            {
                ContentType = "application/json",
                Persistent = true
            };

            await publishAction(channel, body, properties);
        }
        catch (Exception ex)
        {
            // Publish errors are logged and swallowed, so the caller's task still completes
            // normally.
            Logger.Error(ex, "Failed to publish message to RabbitMQ");
        }
        finally
        {
            await pool.ReturnConnection(connection);
        }
    }

    public async Task PublishMessageToExchangeAsync<T>(RabbitMqMessage<T> message, string queueName)
    {
        await PublishTo(message, async (channel, body, props) =>
        {
            await channel.BasicPublishAsync(queueName, "", false, props, body);
        });
    }

    public async Task PublishMessageToQueueAsync<T>(RabbitMqMessage<T> message, string queueName)
    {
        await PublishTo(message, async (channel, body, props) =>
        {
            await channel.BasicPublishAsync("", queueName, false, props, body);
        });
    }
}
