using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.External.Viniteca;

/// <summary>
/// Session returned by a Viniteca login: token and default context.
/// </summary>
public class LoginResponse
{
    [JsonPropertyName("jwtToken")]
    public string JwtToken { get; set; }

    [JsonPropertyName("groupGroup")]
    public string GroupGroup { get; set; }

    [JsonPropertyName("groups")]
    public IList<string> Groups { get; set; }

    [JsonPropertyName("campaign")]
    public string Campaign { get; set; }
}
