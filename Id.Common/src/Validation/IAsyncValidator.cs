using System.Threading;
using System.Threading.Tasks;

namespace Id.Common.Validation
{
    /// <summary>
    /// Asynchronous validator; failures are added to the given result.
    /// </summary>
    public interface IAsyncValidator<T>
    {
        ushort MaxFailures { get; set; }

        Task<bool> Validate(T obj, ValidationResult result, CancellationToken cancellationToken = default);

        event ValidationEventHandler BeforeValidation;

        event ValidationEventHandler AfterValidation;
    }
}
