using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    /// <summary>
    /// Manager contract for the "acces" rows.
    /// </summary>
    public interface IParamAccessManager : IManager<acces, uint>
    {
    }
}
