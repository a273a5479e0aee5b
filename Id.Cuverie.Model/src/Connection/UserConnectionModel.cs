/*
 * Login credentials, a user name and a password, sent as "user" and "pass".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Connection;

public class UserConnectionModel
{
    [JsonPropertyName("user")]
    public string User { get; set; }

    [JsonPropertyName("pass")]
    public string Password { get; set; }
}
