/*
 * Operation details that sort by their Key through a shared OperationIdentifierComparer. List.Sort
 * or sorted collections therefore order them by date, then by the identifier strings.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

using System;
using System.Collections.Generic;

public class OperationInformations : IComparable<OperationInformations>
{
    /// <summary>
    /// One comparer instance with no state is shared by every comparison.
    /// </summary>
    private static readonly IComparer<OperationIdentifier> KeyComparer = new OperationIdentifierComparer();

    public OperationIdentifier Key { get; set; }
    public string OriginDestination { get; set; }
    public string Product { get; set; }
    public string MovementNumber { get; set; }
    public decimal RawVolume { get; set; }
    public decimal Volume { get; set; }
    public DateTime OperationDate { get; set; }
    public decimal FinalVolume { get; set; }
    public bool Valid { get; set; }
    public string OpenCloseState { get; set; }
    public string OperationCode { get; set; }
    public bool IsArchive { get; set; }
    public string OperationNumber { get; set; }
    public string LineNumber { get; set; }
    public string OtherEndWineTank { get; set; }

    /// <summary>
    /// Only Key is compared. The MovementNumber, OperationNumber, LineNumber and OperationDate
    /// properties here do not affect the order, even if they disagree with Key.
    /// </summary>
    public int CompareTo(OperationInformations other) => KeyComparer.Compare(Key, other.Key);
}
