using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model
{
    /// <summary>
    /// Short JSON names n, c and l map to readable properties, so any rename must keep the
    /// JsonPropertyName attributes.
    /// </summary>
    public class VinitecaCustomizableField
    {
        // EXTENSION GALRAZO : nom du champ personnalisé pour contextualisation avec Viniteca
        [JsonPropertyName("n")]
        public string FieldName { get; set; }

        // EXTENSION GALRAZO : code de la liste de valeur paramétrée dans Viniteca
        [JsonPropertyName("c")]
        public string Code { get; set; }
        // EXTENSION GALRAZO : libellé du champ personnalisé, paramètre [NOM CHAMP PERSONNALISÉ]
        [JsonPropertyName("l")]
        public string Label { get; set; }
    }
}
