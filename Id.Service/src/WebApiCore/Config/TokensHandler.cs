/*
 * Keeps user login state across restarts and loads API keys at startup. LoadTokens restores the
 * login provider from a backup file, then registers API keys from the file named by the apiKeys
 * setting. StoreTokens writes the provider state back to the same backup file on shutdown. Both
 * resolve the path through GetTokensBackupFile, so the setting must stay the same between them for
 * the state to round-trip.
 */
using System.Configuration;
using Id.Service.WebApiCore.Tools;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Id.Security.Base;

namespace Id.Service.WebApiCore.Config
{
    public static class TokensHandler
    {
        static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public static void LoadTokens(IWebHostEnvironment env)
        {
            string tokenBackupFileFullName = GetTokensBackupFile();

            // Restore tokens from file
            try
            {
                LoginValidation loginValidation = new LoginValidation();
                Logger.Debug("Trying to restore keys from {TokensFile}", tokenBackupFileFullName);
                loginValidation.GetUserLoginProvider().Restore(tokenBackupFileFullName);
            }
            catch (Exception x)
            {
                // Any restore failure, such as a missing backup file on a first start, is logged
                // at Debug level, and startup continues with API key loading.
                Logger.Debug(x);
            }


            // Register the Api Keys
            LoadApiKeys(env);
        }


        private static void LoadApiKeys(IWebHostEnvironment env)
        {
            // Load System apiKeys if any
            var apiKeys = ConfigurationManager.AppSettings["apiKeys"];
            if (!String.IsNullOrEmpty(apiKeys))
            {
                try
                {
                    ApiKeyLoader apiKeyLoader = new ApiKeyLoader();

                    // Path.Combine returns apiKeys unchanged when it is an absolute path; a
                    // relative value is resolved from the application base directory.
                    string apiKeysUri = Path.Combine(AppContext.BaseDirectory, apiKeys);
                    if (File.Exists(apiKeysUri))
                    {
                        var apiKeysFile = new FileInfo(apiKeysUri);
                        // A missing or empty key file is skipped without a message; errors raised
                        // while loading are logged and do not stop startup.
                        if (apiKeysFile != null && apiKeysFile.Length > 0)
                        {
                            apiKeyLoader.Load(new Uri(apiKeysUri));
                        }
                    }
                }
                catch (Exception X)
                {
                    Logger.Error(X, "Failed to load keys");
                }
            }
        }

        private static string GetTokensBackupFile()
        {
            // A configured path is used exactly as given, without being anchored to the base
            // directory; otherwise the default App_Data/login_repo.dat under the base directory is
            // used.
            if (ConfigurationManager.AppSettings["LoginRepositoryPersistence"] != null)
            {
                return ConfigurationManager.AppSettings["LoginRepositoryPersistence"];
            }
            else
            {
                return Path.Combine(AppContext.BaseDirectory, @"App_Data/login_repo.dat");
            }
        }

        public static void StoreTokens()
        {
            Logger.Info("Shutdown");
            // Store tokens to file
            try
            {
                String tokenBackupFileFullName = GetTokensBackupFile();

                LoginValidation loginValidation = new LoginValidation();
                Logger.Debug("Persist keys to {TokensFile}", tokenBackupFileFullName);
                loginValidation.GetUserLoginProvider().Persist(tokenBackupFileFullName);
            }
            catch (Exception x)
            {
                // Persist failures are logged only at Debug level, so shutdown proceeds even when
                // the tokens were not saved.
                Logger.Debug(x);
            }
        }
    }

}
