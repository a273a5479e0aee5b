using System.Threading.Tasks;

namespace Id.Common.Factory;

/// <summary>
/// Creates instances of Tp whose set-up needs asynchronous work.
/// </summary>
public interface IAsyncFactory<Tp>
{
    Task<Tp?> CreateAsync();
}
