namespace Id.Common.Validation
{
    /// <summary>
    /// A rule checked by a validator; failures are added to the context result.
    /// </summary>
    public interface IConstraint<T>
    {
        FailureLevel Level { get; }

        string Message { get; set; }

        /// <summary>
        /// Null for constraints tied to no field.
        /// </summary>
        string FieldName { get; }

        bool DoValidation(T val, ValidationContext context);
    }
}
