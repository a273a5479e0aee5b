namespace BriroDor.Validation.Conditions
{
    /// <summary>
    /// Imported statically by workers; the data conditions themselves are the DataExistsCondition
    /// and DataUsedCondition classes of BriroDor.Validation, so this holds no member of its own.
    /// </summary>
    public static class DataConditions
    {
    }
}
