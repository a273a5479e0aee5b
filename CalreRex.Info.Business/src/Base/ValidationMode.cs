namespace CalreRex.Info.Business.Base
{
    /// <summary>
    /// Defines the validation mode of a method that operate update on entity
    /// </summary>
    public enum ValidationMode
    {
        /// <summary>
        /// Standard : the entity will be validated to guaranty its consistency
        /// </summary>
        Standard,
        /// <summary>
        /// Bypass : the entity will be stored as is without any second chance
        /// </summary>
        Bypass,
        /// <summary>
        /// Validate only : the entity will be controlled in itself, but will not be stored nor any side data will be modified
        /// </summary>
        ValidateOnly
    }
}
