using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Parameter
{
    /// <summary>
    /// Manager contract for the "vselect" rows.
    /// </summary>
    public interface ISelectionManager : IManager<vselect, uint>
    {
    }
}
