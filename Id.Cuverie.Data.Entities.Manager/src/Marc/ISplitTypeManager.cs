using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Marc
{
    /// <summary>
    /// Manager contract for the "fractyp" rows.
    /// </summary>
    public interface ISplitTypeManager : IManager<fractyp, uint>
    {
    }
}
