/*
 * Maps claim handling types to Description codes; Vintage and GrapeVariety use the same codes as
 * CodeType's Vineyard and GrapeVariety.
 */
using System.ComponentModel;

namespace CalreRex.Info.Business.Parameters
{
    public enum ClaimHandlingType
    {
        [Description("")]
        None,

        [Description("GLOBAL")]
        Global,

        [Description("SURFAC")]
        SurfaceLine,

        [Description("COMMUN")]
        Vintage,

        [Description("CEPAGE")]
        GrapeVariety
    }
}
