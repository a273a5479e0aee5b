using System.Threading.Tasks;

namespace BriroDor.Base.Context
{
    /// <summary>
    /// Dal that can check its database.
    /// </summary>
    public interface IDatabaseDal
    {
        /// <summary>
        /// The underlying database context (an EF DbContext for the EF dals)
        /// </summary>
        object DbContext { get; }

        /// <summary>
        /// Checks that every table of the context model exists in the database
        /// </summary>
        Task<bool> TablesExist();
    }
}
