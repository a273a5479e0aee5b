/*
 * Health check result built by one of two constructors. With an exception it is marked failed and
 * keeps the exception's message, and without one it is marked OK.
 */
using System;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Environment;

public class HealthStatus
{
    [JsonPropertyName("status")]
    public bool IsOk { get; set; }

    [JsonPropertyName("description")]
    public string Description { get; set; }

    [JsonPropertyName("errorMessage")]
    public string ErrorMessage { get; set; }

    /// <summary>
    /// Reads e.Message without a check, so e must not be null.
    /// </summary>
    public HealthStatus(string description, Exception e)
    {
        Description = description;
        IsOk = false;
        ErrorMessage = e.Message;
    }

    /// <summary>
    /// ErrorMessage stays null on this success path.
    /// </summary>
    public HealthStatus(string description)
    {
        Description = description;
        IsOk = true;
    }
}
