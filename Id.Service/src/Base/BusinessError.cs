namespace Id.Service.Base;

/// <summary>
/// Error payload sent to clients: one description per error.
/// </summary>
public class BusinessError
{
    /// <summary>
    /// Typed as object so that each description is serialized with the fields of its own type.
    /// </summary>
    public IList<object> Errors { get; set; } = new List<object>();

    public void AddError(BasicErrorDescription description)
    {
        Errors.Add(description);
    }
}

public class BasicErrorDescription
{
    public string? ErrorType { get; set; }
    public string? Description { get; set; }
}

public class ValidationErrorDescription : BasicErrorDescription
{
    public string? FieldName { get; set; }
    public string? Value { get; set; }
}

public class BusinessErrorDescription : BasicErrorDescription
{
    public int ErrorCode { get; set; }
    public string? Message { get; set; }
    public object? AdditionalData { get; set; }
}
