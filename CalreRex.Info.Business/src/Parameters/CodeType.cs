using System.ComponentModel;

namespace CalreRex.Info.Business.Parameters
{
    /// <summary>Describes a family of codes in Parameters Governing Data office documents</summary>
    /// <remarks>
    /// <para>All codes handled in generic way in the authority api are members of a family</para>
    /// </remarks>
    public enum CodeType
    {
        /// <summary>GFA code</summary>
        [Description("GFACOD")]
        GfaCode,

        /// <summary>Vinteca market center</summary>
        [Description("VTKCNT")]
        VinitecaCenter,

        /// <summary>Vineyard code</summary>
        [Description("COMMUN")]
        Vineyard,

        /// <summary>Grape variety code</summary>
        [Description("CEPAGE")]
        GrapeVariety
    }
}
