using Id.Security.Base;
using StackExchange.Redis;
using System;
using System.Text.Json;

namespace Id.Security.Storage
{
	public partial class RedisLoginProvider
	{
		/// <summary>
		/// Removes the logins stored under KeyPrefix whose ConnectionValidity is earlier than the
		/// current local time, as the database provider does; logins without a validity never
		/// expire and are kept.
		/// </summary>
		public void Purge()
		{
			var db = Client.Value.GetDatabase();
			foreach (var endPoint in Client.Value.GetEndPoints())
			{
				foreach (RedisKey key in Client.Value.GetServer(endPoint).Keys(db.Database, KeyPrefix + "*"))
				{
					string? json = db.StringGet(key);
					if (string.IsNullOrEmpty(json))
					{
						continue;
					}
					var login = JsonSerializer.Deserialize<UserLogin>(json);
					if (login?.ConnectionValidity != null && login.ConnectionValidity.Value.CompareTo(DateTime.Now) < 0)
					{
						db.KeyDelete(key);
					}
				}
			}
		}
	}
}
