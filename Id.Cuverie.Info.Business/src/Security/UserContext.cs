/*
 * Builds the per-request view of a logged-in user: its row, its code, an access level, a free
 * key/value bag and a tenant-scoped parameters handler. The level is taken from NIVEAU_UT only
 * when that value names a UserLevel; otherwise it falls back to User.
 */
using System;
using System.Collections.Generic;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using BriroDor.Base;
using Id.Security.Base;

#nullable enable
namespace Id.Cuverie.Info.Business.Security
{
	public class UserContext
	{
		public string User { get; }
		public utilis UserObject { get; }
		public UserLevel Level { get; }

		public IDictionary<string, object?> Context { get; set; }

		public UserParametersHandler Parameters { get; set; }

		public object? this[string key]
		{
			get { return Context[key]; }
			set { Context[key] = value; }
		}

        public UserContext(TenantInfo tenant, utilis user)
		{
			UserObject = user;
			User = user.CODUTI_UT;
			if (Enum.IsDefined(typeof(UserLevel), user.NIVEAU_UT))
			{
				Level = (UserLevel)user.NIVEAU_UT;
			}
			else
			{
				Level = UserLevel.User;
			}

			Context = new Dictionary<string, object?>();
			Parameters = new UserParametersHandler(tenant, User);
		}

		/// <summary>
		/// A login made with an API key (token "#APIKEY#...") gets the ApiKeyAuthorized level.
		/// </summary>
		public UserContext(UserLogin login, utilis user) : this(login.Tenant, user)
		{
			// Runs after the chained constructor, so it overrides the level that came from the
			// user row.
			if (login.UserToken != null && login.UserToken.StartsWith("#APIKEY#"))
			{
				Level = UserLevel.ApiKeyAuthorized;
			}
		}
	}

}
