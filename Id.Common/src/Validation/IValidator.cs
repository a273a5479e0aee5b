namespace Id.Common.Validation
{
    /// <summary>
    /// Validates an object and adds its failures to the given result.
    /// </summary>
    public interface IValidator<T>
    {
        ushort MaxFailures { get; set; }

        bool Validate(T obj, ValidationResult result);

        event ValidationEventHandler BeforeValidation;

        event ValidationEventHandler AfterValidation;
    }
}
