/*
 * Saves a UserLoginRepository to a file as a single JSON string and reads it back;
 * SimpleLoginProvider uses it for Persist and Restore.
 */
using System;
using System.IO;

using System.Text.Json;
using NLog;

namespace Id.Security.Storage
{
    public class LoginRepositoryPersitenceHelper
    {
        #region fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region public methods

        public void Persist(UserLoginRepository repository, string filename)
        {
            Logger.Debug("Persisting keys to {ApiKeyFileName}", filename);
            using (FileStream file = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
            using (BinaryWriter writer = new BinaryWriter(file))
            {
                // BinaryWriter prefixes the UTF-8 string with its length. Restore therefore reads
                // exactly this string, even if OpenOrCreate left longer old bytes after it.
                writer.Write(JsonSerializer.Serialize(repository));
            }
        }

        public UserLoginRepository Restore(string filename)
        {
            Logger.Debug("Loading keys from {ApiKeyFileName}", filename);
            // A missing file throws here, outside the try, so the caller sees that exception; only
            // read and parse errors are logged and turned into null.
            using (FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            using (BinaryReader reader = new BinaryReader(file))
            {
                try
                {
                    return JsonSerializer.Deserialize<UserLoginRepository>(reader.ReadString());
                }
                catch (Exception ex)
                {
                    Logger.Debug(ex);
                }
            }
            return null;
        }

        #endregion
    }
}
