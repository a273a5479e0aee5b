namespace BriroDor.Base.Context
{
    /// <summary>
    /// An opened database.
    /// </summary>
    public interface IDatabaseService
    {
        /// <summary>
        /// The dal of the database
        /// </summary>
        IDatabaseDal Dal { get; }
    }
}
