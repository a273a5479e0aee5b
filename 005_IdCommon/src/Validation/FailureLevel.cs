namespace Id.Common.Validation
{
    /// <summary>
    /// Severity of a validation failure, lowest first. Only Error makes a result invalid; the
    /// upper-case names and Critical, Fatal and Exception are other names for the same levels.
    /// </summary>
    public enum FailureLevel
    {
        Notice,
        Warning,
        Failure,
        Error,
        NOTICE = Notice,
        WARNING = Warning,
        ERROR = Error,
        Critical = Error,
        Fatal = Error,
        Exception = Error
    }
}
