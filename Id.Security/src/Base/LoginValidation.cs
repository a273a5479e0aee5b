using System;
using System.Collections.Generic;
using NLog;
using Id.Security.Storage;
using Id.Common.Factory;
using System.Configuration;

namespace Id.Security.Base
{
	/// <summary>
	/// Checks login tokens against the configured provider and keeps track of the current user.
	/// </summary>
	public class LoginValidation
	{
        #region fields

        /// <summary>
        /// Keepers are asked in order, and the first usable one supplies the current login.
        /// StaticCurrentLogin is shared process-wide and is used as the fallback.
        /// </summary>
        public static IList<IUserLoginKeeper> Keepers;

        private static UserLogin StaticCurrentLogin;

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		public static string LoginProviderName { get; set; }

		private IUserLoginProvider provider;

        #endregion

        static LoginValidation()
		{
			Keepers = new List<IUserLoginKeeper>();
		}

		public LoginValidation() { }

		#region public methods

		/// <summary>
		/// Throws SecurityException when the token is missing or unknown, or when its UserId
		/// differs. Throws LoginException when ConnectionValidity is earlier than the current local
		/// time. A null ConnectionValidity never expires.
		/// </summary>
		public void IsValid(UserLogin login)
		{
			if (login == null || login.UserToken == null)
			{
				throw new SecurityException("Invalid (null) user login");
			}
			IUserLoginProvider provider = GetUserLoginProvider();
			Logger.Debug("Retrieve userlogin object for token {UserToken}", login.UserToken);
			UserLogin userlogin = provider.Get(login.UserToken);
			// String.Equals with two string arguments is an ordinal comparison that accepts null,
			// so a null UserId matches only another null.
			if (userlogin == null || !String.Equals(userlogin.UserId, login.UserId))
			{
				throw new SecurityException("Invalid user login");
			}
			if (userlogin.ConnectionValidity != null)
			{
				if (userlogin.ConnectionValidity != null && userlogin.ConnectionValidity.Value
					.CompareTo(DateTime.Now) < 0)
				{
					throw new LoginException("Token is no more valid for user " + login.UserId);
				}
			}
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Resolves the provider once per instance and caches it. The lazy initialization is not
		/// locked.
		/// </summary>
		public IUserLoginProvider GetUserLoginProvider()
		{
			if (provider == null)
			{
                AutofacFactory<IUserLoginProvider> factory = new AutofacFactory<IUserLoginProvider>();
                try
                {
                    // if there is a login provider in configuration file (e.g Api), use it
                    // else use the default provider
                    provider = factory.Create(GetObjectName());
                }
                catch (FactoryException)
                {
                    // When the named object is not registered, the factory's default
                    // IUserLoginProvider is used.
                    provider = factory.Create();
                }
			}
			return provider;
		}

		/// <summary>
		/// Gets the name of the login provider object to use
		/// </summary>
		/// <returns>The login provider object name.</returns>
		private string GetObjectName()
		{
			if (!String.IsNullOrEmpty(LoginProviderName))
			{
				return LoginProviderName;
			}
			else if (ConfigurationManager.AppSettings["LoginProviderType"] != null)
			{
				// For example, a LoginProviderType of "Redis" resolves the object named
				// "RedisLoginProvider".
				return ConfigurationManager.AppSettings["LoginProviderType"] + "LoginProvider";
			}
			else
			{
				return "LoginProvider";
			}
		}

		public UserLogin GetCurrentUserLogin()
		{
			return GetCurrentUser();
		}

		public void SetCurrentUserLogin(UserLogin login)
		{
			SetCurrent(login);
		}

		/// <summary>
		/// Gets the current user login.
		/// </summary>
		/// <returns>the UserLogin containing current user information or null if no user logged in</returns>
		public static UserLogin GetCurrentUser()
		{
			foreach (var keeper in Keepers)
			{
				if (keeper.IsUsable)
				{
					return keeper.CurrentLogin;
				}
			}
			return StaticCurrentLogin;
        }

		/// <summary>
		/// Writes the login to every usable keeper, and also always writes it to the static
		/// fallback.
		/// </summary>
		public static void SetCurrent(UserLogin login)
		{
			foreach (var keeper in Keepers)
			{
				if (keeper.IsUsable)
				{
					keeper.CurrentLogin = login;
				}
			}
			StaticCurrentLogin = login;
		}

		/// <summary>
		/// Gets the current user code.
		/// </summary>
		/// <returns>the user id of the current login or null if no user logged in</returns>
		public static string GetCurrentUserCode()
		{
			UserLogin login = GetCurrentUser();
			if (login != null)
			{
				return login.UserId;
			}
			return null;
		}

        #endregion
	}

}
