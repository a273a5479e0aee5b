/*
 * Turns a JSON file of API keys into stored logins. Load reads the list with Read, and
 * RegisterApiKeys builds one UserLogin per key and creates it through the provider that
 * LoginValidation resolves. Save writes a list back in the same format. Set LoginReader before
 * Load, because it decides each login's Identifier and whether a key is kept.
 */
using BriroDor.Base;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Id.Security.Base
{
    public class ApiKeyLoader
    {
        #region fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Maps a user name and tenant to the login identifier; a null or empty result marks the
        /// key as invalid.
        /// </summary>
        public delegate String LoginIdentifierGetter(string login, TenantInfo tenant);

        public LoginIdentifierGetter LoginReader { get; set; }

        #endregion

        public void Load(Uri filename)
        {
            IList<ApiKey> apiKeys = Read(filename);
            RegisterApiKeys(apiKeys);
        }

        public IList<ApiKey> Read(Uri filename)
        {
            IList<ApiKey> configuration = null;

            //read file
            using (FileStream stream = File.OpenRead(filename.LocalPath))
            {
                // Default serializer options are used, so JSON property names must match the
                // ApiKey property names exactly as written.
                configuration = JsonSerializer.Deserialize<IList<ApiKey>>(stream);
            }

            return configuration;
        }

        private void RegisterApiKeys(IList<ApiKey> keys)
        {
            LoginValidation validation = new LoginValidation();
            foreach (ApiKey apiKey in keys)
            {
                if (!String.IsNullOrEmpty(apiKey.Key))
                {
                    UserLogin login = new UserLogin();
                    login.UserId = apiKey.UserName;
                    // The token is the key text behind a fixed marker, so key abc is stored under
                    // token #APIKEY#abc, and a request must present that token to find this login.
                    login.UserToken = "#APIKEY#" + apiKey.Key;
                    login.Tenant = new TenantInfo { Name = apiKey.TenantName };
                    if (LoginReader != null)
                    {
                        var identifier = LoginReader(apiKey.UserName, login.Tenant);

                        if (String.IsNullOrEmpty(identifier))
                        {
                            Logger.Error("Invalid API Key for user \"{UserName}\", the associated user is invalid", apiKey.UserName);
                            //skip invalid keys
                            continue;
                        }
                        login.Identifier = identifier;
                    }
                    else
                    {
                        login.Identifier = login.UserId;
                    }
                    login.AuthorizedOrigins = apiKey.AuthorizedOrigins;
                    login.RestictToRoutes = apiKey.RestrictToRoutes;

                    // ConnectionValidity is left unset, so LoginValidation.IsValid applies no
                    // expiry check to these logins.
                    validation.GetUserLoginProvider().Create(login);
                }
            }
        }

        public void Save(Uri filename, IList<ApiKey> keys)
        {
            // write file
            using (FileStream stream = File.Create(filename.LocalPath))
            {
                // File.Create truncates an existing file, so the new list replaces the previous
                // contents completely.
                JsonSerializer.Serialize(stream, keys, typeof(IList<ApiKey>));
            }
        }
    }
}
