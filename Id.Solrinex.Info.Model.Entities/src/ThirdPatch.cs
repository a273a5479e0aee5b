/*
 * Groups the changes for the third party identified by Code: its main record in ThirdData, plus
 * Patch items for each kind of child record.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class ThirdPatch
{
    [JsonPropertyName("code")]
    public string Code { get; set; }
    [JsonPropertyName("tiers")]
    public ThirdInfo ThirdData { get; set; }
    [JsonPropertyName("contacts")]
    public IList<Patch<ContactInfo>> Contacts { get; set; }
    /// <summary>
    /// This key is spelled addresses, while FullThirdInfo uses adresses for the same kind of list.
    /// </summary>
    [JsonPropertyName("addresses")]
    public IList<Patch<AddressInfo>> Addresses { get; set; }
    [JsonPropertyName("relations")]
    public IList<Patch<ThirdLinkInfo>> Relations { get; set; }
    [JsonPropertyName("donnees")]
    public IList<Patch<ThirdDataInfo>> ConfigurableData { get; set; }
}
