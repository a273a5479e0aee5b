/*
 * Wraps one item with the operation to apply to it, in the form used by every list in ThirdPatch.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class Patch<T>
    where T : class
{
    [JsonPropertyName("operation")]
    [Description("0: create, 1: update, 2: delete, 3: delete all")]
    public PatchOperation Operation { get; set; }
    [JsonPropertyName("data")]
    public T Data { get; set; }
}
