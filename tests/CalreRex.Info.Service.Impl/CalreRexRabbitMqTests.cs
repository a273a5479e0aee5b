using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using BriroDor.Base;
using CalreRex.Info.Business.Harvest.BatchAnnouncement;
using CalreRex.Info.Model.Harvest;
using Id.Service.RabbitMq.Base;
using Id.Tests.Infrastructure;
using Microsoft.AspNetCore.SignalR.Client;
using RabbitMQ.Client;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Starts a copy of the CalreRex host whose .dll.config has one setting replaced, with a level 0 user
/// signed in through a connection-list session.
/// </summary>
public abstract class CalreRexHostCopy(string admin, string signature, string setting, string replacement) : IAsyncLifetime
{
    private readonly string folder = Directory.CreateTempSubdirectory("calrerex-copy").FullName;
    private Process? process;

    public HttpClient Client { get; } = new();

    public string Token { get; private set; } = "";

    public async Task InitializeAsync()
    {
        await Execute(
            "INSERT INTO butilis (ACTIVE_XX, CODUTI_UT, MOTPAS_UT, METHOD_XX, NIVEAU_UT, NOMUTI_UT, OBSERV_UT, ORDRES_XX) VALUES ('O', @a, '', '', 0, @a, '', 0);" +
            "INSERT INTO blstcon (CODUTI_UT, DATCNX_LS, HEUCNX_LS, IDTRES_LS, INSTAN_XX, SIGNAT_LS) VALUES (@a, '20240901', '0800', @a, 7, @s)");

        foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(folder, Path.GetRelativePath(AppContext.BaseDirectory, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            File.Copy(file, target);
        }
        var config = Path.Combine(folder, "CalreRex.WebApi.Net.dll.config");
        File.WriteAllText(config, File.ReadAllText(config).Replace(setting, replacement));

        (process, Token) = await CalreRexHost.Start(Client, folder, admin, signature);
    }

    public async Task DisposeAsync()
    {
        process?.Kill(true);
        Client.Dispose();
        Directory.Delete(folder, true);
        await Execute("");
    }

    /// <summary>Removes the test user rows, then runs sql with the same parameters.</summary>
    private Task Execute(string sql) => Db.Scalar("calrerex_base", "DELETE FROM butilis WHERE CODUTI_UT = @a; DELETE FROM blstcon WHERE SIGNAT_LS = @s;" + sql,
        ("@a", admin), ("@s", signature));
}

/// <summary>The host copy with SignalR.Intermediate.RabbitMq on. Needs RabbitMQ (scripts/start-services.sh).</summary>
public sealed class CalreRexRabbitMqHost() : CalreRexHostCopy(Admin, "h17signature",
    "key=\"SignalR.Intermediate.RabbitMq\" value=\"false\"", "key=\"SignalR.Intermediate.RabbitMq\" value=\"true\"")
{
    public const string Admin = "H17ADM";
}

public class CalreRexRabbitMqTests(CalreRexRabbitMqHost host) : IClassFixture<CalreRexRabbitMqHost>
{
    [Fact]
    public async Task BatchAnnouncementFromRabbitMqReachesHubClient()
    {
        await using var hub = new HubConnectionBuilder()
            .WithUrl(new Uri(host.Client.BaseAddress!, "BatchAnnouncementNotificationHub"), o => o.Headers.Add("UserId", host.Token))
            .Build();
        var received = new TaskCompletionSource<string>();
        hub.On<string>("DisplayBatchAnnouncement", json => received.TrySetResult(json));
        await hub.StartAsync();
        await hub.InvokeAsync("Activate", CalreRexRabbitMqHost.Admin, "B17", "C17");

        var message = new RabbitMqMessage<BatchAnnouncementNotification>
        {
            Tenant = new TenantInfo(),
            Message = new BatchAnnouncementNotification { WeighingMachine = "B17", Center = "C17", User = CalreRexRabbitMqHost.Admin, BatchAnnouncement = new BatchAnnouncementNotificationModel { PaletteId = "PAL17" } }
        };
        await using var connection = await new ConnectionFactory { Uri = new Uri("amqp://guest:guest@localhost:5672/") }.CreateConnectionAsync();
        await using var channel = await connection.CreateChannelAsync();
        await channel.ExchangeDeclareAsync("BatchAnnouncementNotificationQueue", "direct");
        // The host's consumer binds its queue in the background; publish until it has relayed one.
        for (var i = 0; i < 30 && !received.Task.IsCompleted; i++)
        {
            await channel.BasicPublishAsync("BatchAnnouncementNotificationQueue", "", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(message)));
            await Task.WhenAny(received.Task, Task.Delay(1000));
        }

        Assert.Contains("PAL17", await received.Task.WaitAsync(TimeSpan.FromSeconds(1)));
    }

    [Fact]
    public async Task OpticalSortResultsGoThroughRabbitMqToTheUsersScreen()
    {
        await Apports("SET SESSION sql_mode = ''; INSERT INTO putimcu (CODUTI_UT, IDTOPT_CU, ECROPT_CU) VALUES (@a, 'R17', '1')");
        try
        {
            await using var hub = new HubConnectionBuilder()
                .WithUrl(new Uri(host.Client.BaseAddress!, "OpticalSortNotificationHub"), o => o.Headers.Add("UserId", host.Token))
                .Build();
            var received = new TaskCompletionSource<string>();
            hub.On<string>("ResultsNotification", json => received.TrySetResult(json));
            await hub.StartAsync();
            await hub.InvokeAsync("Activate");
            var request = new HttpRequestMessage(HttpMethod.Post, "TriOptiqueServices/resultats")
            {
                Content = JsonContent.Create(new { utilisateur = CalreRexRabbitMqHost.Admin, criteres = new[] { new { critere = "R17", valeur = "17" } } })
            };
            request.Headers.Add("UserId", host.Token);

            Assert.Equal(HttpStatusCode.OK, (await host.Client.SendAsync(request)).StatusCode);
            Assert.Contains("\"valeur\":\"17\"", await received.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        }
        finally
        {
            await Apports("");
        }
    }

    /// <summary>Removes the user's harvest follow-up row, then runs sql.</summary>
    private static async Task Apports(string sql)
    {
        await Db.Scalar("calrerex_apports", "DELETE FROM putimcu WHERE CODUTI_UT = @a;" + sql, ("@a", CalreRexRabbitMqHost.Admin));
    }
}
