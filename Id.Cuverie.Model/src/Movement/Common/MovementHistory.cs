namespace Id.Cuverie.Model.Movement.Common;

/// <summary>
/// One change made to a movement: who, when and what kind of action.
/// </summary>
public class MovementHistory
{
    public string MovementNumber { get; set; }

    public string User { get; set; }

    public DateTime Instant { get; set; }

    public MovementAction Action { get; set; }
}
