namespace Id.Cuverie.Info.Business.Maps;

/// <summary>
/// The travel time service failed or answered with an error status.
/// </summary>
public class TravelException : Exception
{
    public TravelException(string message) : base(message) { }
}
