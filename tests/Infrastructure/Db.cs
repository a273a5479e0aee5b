using MySqlConnector;

namespace Id.Tests.Infrastructure;

/// <summary>
/// Connection strings of the local MariaDB that scripts/setup-db.sh prepares (databases created
/// from the schema files that ship with the model parts).
/// </summary>
public static class Db
{
    public static string Server => Environment.GetEnvironmentVariable("ID_DB_SERVER") ?? "localhost";

    public static string ConnectionString(string database) =>
        $"Server={Server};Port=3306;Database={database};User=idapp;Password=idapp;";

    /// <summary>Runs sql on the database with the given parameters; returns its first value.</summary>
    public static async Task<object?> Scalar(string database, string sql, params (string Name, object Value)[] parameters)
    {
        await using var cn = new MySqlConnection(ConnectionString(database));
        await cn.OpenAsync();
        await using var cmd = new MySqlCommand(sql, cn);
        foreach (var (name, value) in parameters)
        {
            cmd.Parameters.AddWithValue(name, value);
        }
        return await cmd.ExecuteScalarAsync();
    }
}
