namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine
{
    /// <summary>
    /// Immutable parcel key.
    /// </summary>
    public record ParcelIdentifier(string Year, string ParcelId);

}
