using System.Threading.Tasks;

namespace BriroDor.Base.Context
{
    /// <summary>
    /// Gives access to the databases of the current tenant, by the name of their dal wrapper.
    /// </summary>
    public interface IInitManager
    {
        /// <summary>
        /// Open the database of the dal wrapper registered under dalName (e.g. "DalCuverieWrapper").
        /// </summary>
        /// <returns>The database service, null when no wrapper can be opened under that name</returns>
        Task<IDatabaseService> GetDatabaseService(string dalName);
    }
}
