namespace CalreRex.Info.Business.External.Process2Wine
{
    /// <summary>
    /// Error of a call to Process2Wine.
    /// </summary>
    public class Process2WineException(string message) : Exception(message)
    {
    }
}
