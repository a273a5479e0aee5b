namespace BriroDor.EntityFramework.Core.Base.Internal;

/// <summary>
/// Specifies the type of database being used.
/// </summary>
internal enum DatabaseType
{
    /// <summary>
    /// Specifies that the database is MySQL.
    /// </summary>
    MySQL,
    /// <summary>
    /// Specifies that the database is SQL Server.
    /// </summary>
    SqlServer
}
