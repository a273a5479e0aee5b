namespace Id.Common.Factory;

/// <summary>
/// Creates instances of Tp.
/// </summary>
public interface IFactory<Tp>
{
    Tp Create();

    /// <summary>
    /// Creates the instance registered under a name; factories without names create the default one.
    /// </summary>
    Tp Create(string name) => Create();
}
