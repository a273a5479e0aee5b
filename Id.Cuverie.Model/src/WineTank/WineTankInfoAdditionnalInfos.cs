/*
 * Optional extra tank data: a nullable current height and the height-to-volume table.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WineTankInfoAdditionnalInfos
    {
        public WineTankInfoAdditionnalInfos()
        {
            // Starting with an empty list lets callers add rows or iterate without a null check.
            // An explicit "abaque": null in JSON still sets the property to null.
            Abacus = new List<AbacusInfo>();
        }
        
        [JsonPropertyName("hauteurActuelle")]
        public int? CurrentHeight { get; set; }

        [JsonPropertyName("abaque")]
        public IList<AbacusInfo> Abacus { get; set; }
    }
}
