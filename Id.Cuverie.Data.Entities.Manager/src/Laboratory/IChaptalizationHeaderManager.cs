using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Laboratory
{
    /// <summary>
    /// Manager contract for the "chaptae" rows.
    /// </summary>
    public interface IChaptalizationHeaderManager : IManager<chaptae, uint>
    {
    }
}
