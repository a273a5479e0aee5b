using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Driver
{
    /// <summary>
    /// Manager contract for the "chauff" rows.
    /// </summary>
    public interface IDriverManager : IManager<chauff, uint>
    {
    }
}
