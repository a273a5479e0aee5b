namespace Id.Common.Serialization
{
    /// <summary>
    /// Which non-public members CustomTypeInfoResolver serializes.
    /// </summary>
    public enum PrivateFieldsInclusion
    {
        Never,
        Always,
        WithAttributes,
        OnlyInitOnlyFields
    }
}
