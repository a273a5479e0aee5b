using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Assembly
{
    /// <summary>
    /// Manager contract for the "assembd" rows.
    /// </summary>
    public interface IAssemblyDetailManager : IManager<assembd, uint>
    {
    }
}
