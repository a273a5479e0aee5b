/*
 * Identifies a batch by wine tank and batch number; Equals and GetHashCode both use only these two
 * properties, so equal batches hash alike.
 */
using System;

namespace Id.Cuverie.Model.Barrel;

public class BarrelBatch
{
    public string WineTank { get; set; }

    public string BatchNumber { get; set; }

    public override int GetHashCode()
    {
        return HashCode.Combine( WineTank, BatchNumber );
    }

    public override bool Equals( object? obj )
    {
        if ( obj == null ) return false;

        BarrelBatch other = obj as BarrelBatch;
        if ( other == null ) return false;

        // The comparison is ordinal and case-sensitive, and two null values count as equal.
        if ( !string.Equals( WineTank, other.WineTank ) ) return false;
        if ( !string.Equals( BatchNumber, other.BatchNumber ) ) return false;

        return true;
    }
}
