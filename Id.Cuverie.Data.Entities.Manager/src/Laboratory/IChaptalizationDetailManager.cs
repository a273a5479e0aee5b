using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Laboratory
{
    /// <summary>
    /// Manager contract for the "chaptad" rows.
    /// </summary>
    public interface IChaptalizationDetailManager : IManager<chaptad, uint>
    {
    }
}
