using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.WineTank
{
    /// <summary>
    /// Wine tank order by fields.
    /// </summary>
    [JsonConverter( typeof( StringEnumConverter<WineTankOrderBy> ) )]
    public enum WineTankOrderBy
    {
        /// <summary>
        /// Order by tank code.
        /// </summary>
        [EnumMember( Value = "CodeCuve" )]
        TankCode = 0,

        /// <summary>
        /// Order by site code.
        /// </summary>
        [EnumMember( Value = "CodeSite" )]
        SiteCode = 1,

        /// <summary>
        /// Order by location code.
        /// </summary>
        [EnumMember( Value = "CodeLieu" )]
        LocationCode = 2,

        /// <summary>
        /// Order by product code.
        /// </summary>
        [EnumMember( Value = "Produit" )]
        ProductCode = 3,

        /// <summary>
        /// Order by volume.
        /// </summary>
        [EnumMember( Value = "Volume" )]
        Volume = 4,

        /// <summary>
        /// Order by tank capacity.
        /// </summary>
        [EnumMember( Value = "Capacite" )]
        Capacity = 5
    }
}
