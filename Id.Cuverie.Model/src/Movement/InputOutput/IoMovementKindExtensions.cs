namespace Id.Cuverie.Model.Movement.InputOutput;

public static class IoMovementKindExtensions
{
    /// <summary>
    /// Entries and unloadings bring product into the winery; loading plans count as must entries.
    /// </summary>
    public static bool IsInput(this IoMovementKind kind)
    {
        return kind is IoMovementKind.MustEntry or IoMovementKind.BelonUnloading or IoMovementKind.WineEntry or IoMovementKind.ShippingPlan;
    }
}
