/*
 * Stores each login as a JSON string in Redis under KeyPrefix plus its token. All instances share
 * one connection, opened lazily on first use from the LoginProvider.Redis.Connection app setting.
 * Values are written without an expiry, so a login stays until Delete removes its key. Persist and
 * Restore do nothing because the data stays in the Redis server.
 */
using Id.Common;
using Id.Common.Query;
using Id.Security.Base;
using StackExchange.Redis;
using System;
using System.Configuration;
using System.Text.Json;
using System.Threading.Tasks;

namespace Id.Security.Storage
{
	public partial class RedisLoginProvider : IUserLoginProvider
	{
        /// <summary>
        /// Lazy uses thread-safe initialization by default, so concurrent first calls still connect
        /// only once.
        /// </summary>
        private static Lazy<ConnectionMultiplexer> Client = new Lazy<ConnectionMultiplexer>(
            () => ConnectionMultiplexer.Connect(ConfigurationManager.AppSettings["LoginProvider.Redis.Connection"].ToString())
        );

        #region properties

        /// <summary>
        /// Sets a prefix key to be inserted repositories keys. For example, you may want to put your api name inside the key. If you don't, there might be some conflicts if more than one api is present on your redis instance.
        /// </summary>
        public string KeyPrefix { get; set; }

		#endregion

		public RedisLoginProvider()
		{
			// With an empty prefix, tokens are used as keys unchanged; with prefix api1:, the
			// token abc is stored under api1:abc.
			KeyPrefix = String.Empty;
		}

		#region IUserLoginProvider implementation

		public void Create(UserLogin login)
		{
			var db = Client.Value.GetDatabase();
			db.StringSet(KeyPrefix + login.UserToken, JsonSerializer.Serialize(login));
		}

		public async Task CreateAsync(UserLogin login)
		{
			var db = Client.Value.GetDatabase();
			await db.StringSetAsync(KeyPrefix + login.UserToken, JsonSerializer.Serialize(login)).ConfigureAwait(false);
		}

		public void Delete(UserLogin login)
		{
			var db = Client.Value.GetDatabase();
			db.KeyDelete(KeyPrefix + login.UserToken);
		}

		public async Task DeleteAsync(UserLogin login)
		{
			var db = Client.Value.GetDatabase();
			await db.KeyDeleteAsync(KeyPrefix + login.UserToken).ConfigureAwait(false);
		}

        public UserLogin Get(string tokenId)
        {
            var db = Client.Value.GetDatabase();
            string json = db.StringGet(KeyPrefix + tokenId);
            // A missing key reads back as null, and this check turns it into a null login instead
            // of a deserialization error.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            return JsonSerializer.Deserialize<UserLogin>(json);
        }

        public async Task<UserLogin> GetAsync(string tokenId)
        {
            var db = Client.Value.GetDatabase();
            string json = await db.StringGetAsync(KeyPrefix + tokenId).ConfigureAwait(false);
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            return JsonSerializer.Deserialize<UserLogin>(json);
        }

		public void Persist(string filename)
		{
		}

		public void Restore(string filename)
		{
		}

        #endregion
	}
}
