namespace Id.Common.Tools
{
    /// <summary>
    /// Distance units of GeoTools.DistanceTo.
    /// </summary>
    public enum UnitKind
    {
        Meters,
        Kilometers,
        Miles,
        NauticMiles
    }
}
