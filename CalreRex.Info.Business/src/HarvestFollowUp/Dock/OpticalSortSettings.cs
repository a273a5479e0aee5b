/*
 * Carries four nullable string settings that System.Text.Json reads and writes under fixed keys; a
 * key missing from the JSON leaves its property null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock
{
    public class OpticalSortSettings
    {
        /// <summary>
        /// The attribute fixes the JSON key as "UserName" even if a naming policy applies or the
        /// property is renamed.
        /// </summary>
        [JsonPropertyName("UserName")]
        public string? UserName { get; set; }

        [JsonPropertyName("ConnectionId")]
        public string? ConnectionId { get; set; }

        [JsonPropertyName("PortalId")]
        public string? PortalId { get; set; }

        [JsonPropertyName("ScreenId")]
        public string? ScreenId { get; set; }
    }
}
