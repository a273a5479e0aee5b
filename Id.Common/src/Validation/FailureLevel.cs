namespace Id.Common.Validation
{
    /// <summary>
    /// Severity of a validation failure, lowest first. Only Error makes a result invalid.
    /// </summary>
    public enum FailureLevel
    {
        Notice,
        Warning,
        Failure,
        Error
    }
}
