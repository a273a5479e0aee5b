using System.Threading.Tasks;

namespace CalreRex.Info.Business.Counter
{
    /// <summary>
    /// Exposes service providing database backed sequences.
    /// </summary>
    /// <remarks>
    /// <para>The counter provider builds a database object that represents a slice of a sequence, and guarantees that 
    /// the time interval between the processings of two concurrent calls to the Next() method remains short 
    /// enough so that two instances cannot build the same sequence value.</para>
    /// <para>Counters must be defined the Parametres Governing Data in the parameter 'CPT' table</para>
    /// </remarks>
    public interface ICounterProvider
    {
        /// <summary>
        /// Initialize and Next both return tasks, so callers must await them for any database
        /// failure to surface as an exception.
        /// </summary>
        Task Initialize();

        /// <summary>Returns the next value in the sequence</summary>
        Task<string> Next();
    }
}
