namespace Id.Common.Validation
{
    /// <summary>
    /// Validator that can also check a single named field.
    /// </summary>
    public interface IFieldValidator<T> : IValidator<T>
    {
        bool ValidateField(T obj, string fieldName, ValidationResult result);
    }
}
