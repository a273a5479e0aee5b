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
}
