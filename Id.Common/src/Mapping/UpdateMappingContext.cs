/*
 * Carries an existing target object so mapping updates it instead of creating a new one.
 */
namespace Id.Common.Mapping
{
    public class UpdateMappingContext<T> : IMappingContext
    {
        public T Data { get; set; }

        public UpdateMappingContext(T data)
        {
            this.Data = data;
        }
    }
}
