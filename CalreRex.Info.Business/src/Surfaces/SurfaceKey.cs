/*
 * Identifies a psurfac record by four string parts, compares and hashes keys by all four, and
 * converts them to a SurfacePk.
 */
using System;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Impl;
namespace CalreRex.Info.Business.Surfaces;
/// <summary>
/// A business-layer key for <see cref="psurfac" />.
/// </summary>
public class SurfaceKey : BusinessKey<psurfac>, IEquatable<SurfaceKey>
{
    public required string Year { get; set; }

    public required string Company { get; set; }

    public required string Harvester { get; set; }

    public required string Identifier { get; set; }

    public override bool Equals(object? obj)
    {
        // A non-SurfaceKey or null becomes null through as, so it compares unequal.
        return Equals(other: obj as SurfaceKey);
    }

    public bool Equals(SurfaceKey? other)
    {
        // String == compares ordinally and case-sensitively.
        return other is not null
               && Year == other.Year
               && Company == other.Company
               && Harvester == other.Harvester
               && Identifier == other.Identifier;
    }

    public override int GetHashCode()
    {
        // Hashes the same four fields Equals compares, so equal keys hash alike.
        return HashCode.Combine(Year, Company, Harvester, Identifier);
    }

    public override IPrimaryKey<psurfac> ToPrimaryKey()
    {
        // Company is not set on the primary key.
        return new SurfacePk { Year = Year, Harvester = Harvester, Identifier = Identifier };
    }
}
