using Id.Common.Query;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
	/// <summary>
	/// Loads movements along with the detail parts asked for.
	/// </summary>
	public interface IMovementLoader
	{
		/// <summary>
		/// Load movements
		/// </summary>
		/// <param name="options">Options for reading</param>
		/// <param name="details">Indicate if every detail have to be read</param>
		Task<IList<MovementData>> LoadMovements(FindOptions options, bool details);

		/// <summary>
		/// Load movements
		/// </summary>
		/// <param name="options">Options for reading</param>
		/// <param name="details">Indicate details that have to be read</param>
		Task<IList<MovementData>> LoadMovements(FindOptions options, MovementDetailsKind details);

		/// <summary>
		/// Wraps a header that has already been read and loads its related data.
		/// </summary>
		Task<MovementData> WrapAndLoadData(mvtent header);
	}
}
