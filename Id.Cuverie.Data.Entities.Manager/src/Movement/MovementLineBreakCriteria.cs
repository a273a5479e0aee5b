/*
 * Two break keys, Destination and Origin, used by movement line aggregation.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public enum MovementLineBreakCriteria
    {
		Destination = 0,
		Origin = 1
	}
}
