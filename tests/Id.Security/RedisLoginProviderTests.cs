/*
 * Checks that RedisLoginProvider.Purge removes only logins whose ConnectionValidity has passed.
 * Three logins are stored: one that expired an hour ago, one valid for another hour and one with
 * no validity set. After the purge, each is looked up by its token.
 */
using System.Configuration;
using Id.Security.Base;
using Id.Security.Storage;
using Xunit;

namespace Id.Tests.IdSecurity;

/// <summary>
/// Runs on the local Redis server (ID_REDIS, default localhost:6379).
/// </summary>
public class RedisLoginProviderTests
{
    [Fact]
    public void PurgeRemovesOnlyExpiredLogins()
    {
        ConfigurationManager.AppSettings["LoginProvider.Redis.Connection"] = Environment.GetEnvironmentVariable("ID_REDIS") ?? "localhost:6379";
        // A fresh Guid in the prefix keeps this run's keys apart on the shared server, so
        // leftovers from earlier runs can't change the lookups.
        var provider = new RedisLoginProvider { KeyPrefix = "idtests:purge:" + Guid.NewGuid() + ":" };
        var expired = new UserLogin { UserToken = "expired", ConnectionValidity = DateTime.Now.AddHours(-1) };
        var valid = new UserLogin { UserToken = "valid", ConnectionValidity = DateTime.Now.AddHours(1) };
        var unlimited = new UserLogin { UserToken = "unlimited" };
        provider.Create(expired);
        provider.Create(valid);
        provider.Create(unlimited);

        provider.Purge();

        Assert.Null(provider.Get("expired"));
        Assert.NotNull(provider.Get("valid"));
        Assert.NotNull(provider.Get("unlimited"));
        // Only the two survivors need removing; Purge has already deleted the expired one.
        provider.Delete(valid);
        provider.Delete(unlimited);
    }
}
