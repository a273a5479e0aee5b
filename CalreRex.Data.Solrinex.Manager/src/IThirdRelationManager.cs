/*
 * Manager contract for grelent rows whose relation query builds ThirdRelation objects, each a
 * header plus detail rows paired with a gtiersp.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public class ThirdRelation
{
    public IList<Tuple<greldet, gtiersp>> TiersComposants { get; set; }

    public grelent? EnteteRelation { get; set; }

    public gtiersp? TiersEntete { get; set; }

    /// <summary>
    /// Starts with an empty list so callers can add components without a null check.
    /// </summary>
    public ThirdRelation()
    {
        TiersComposants = new List<Tuple<greldet, gtiersp>>();
    }
}

public interface IThirdRelationManager
    : IManager<grelent, uint>
{
    /// <summary>
    /// The onlyExport argument defaults to false when left out.
    /// </summary>
    Task<IList<ThirdRelation>> GetThirdRelations(ILanteNiaDal dal, string third, bool onlyExport = false);
}
