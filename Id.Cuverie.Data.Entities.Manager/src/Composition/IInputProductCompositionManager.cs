using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Composition
{
    /// <summary>
    /// Manager contract for the "compro" rows.
    /// </summary>
    public interface IInputProductCompositionManager : IManager<compro, uint>
    {
    }
}
