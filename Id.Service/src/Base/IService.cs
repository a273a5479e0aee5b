namespace Id.Service.Base;

/// <summary>
/// Marks a service controller: SecurityFilter checks the caller of every action of a type
/// implementing it.
/// </summary>
public interface IService
{
}
