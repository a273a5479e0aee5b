using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Assembly
{
    /// <summary>
    /// Manager contract for the "assembe" rows.
    /// </summary>
    public interface IAssemblyHeaderManager : IManager<assembe, uint>
    {
    }
}
