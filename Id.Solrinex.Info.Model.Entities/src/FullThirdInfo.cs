/*
 * Extends ThirdInfo with its child lists, so its JSON carries every ThirdInfo key plus the three
 * arrays below.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class FullThirdInfo : ThirdInfo
{
    [JsonPropertyName("adresses")]
    public IList<AddressInfo> Addressess { get; set; }
    [JsonPropertyName("contacts")]
    public IList<ContactInfo> Contacts { get; set; }
    [JsonPropertyName("donnees")]
    public IList<ThirdDataInfo> ConfigurableData { get; set; }
}
