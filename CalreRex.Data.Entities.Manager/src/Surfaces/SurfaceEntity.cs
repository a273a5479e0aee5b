/*
 * Defines value-compared keys for psurfac rows (year, harvester, identifier) and for psurfcu rows
 * (seven fields, including a weighing flag). Each key checks every field in Equals and combines
 * the same fields into its hash, so equal keys hash alike. Each also turns itself into an
 * expression that selects rows whose columns equal those fields. The same key values can therefore
 * serve both for lookups in collections and for filtering queries.
 */
using System;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Surfaces
{
    public class SurfacePk : IPrimaryKey<psurfac>, IEquatable<SurfacePk>
    {
        public required string Year { get; set; }
        public required string Harvester { get; set; }
        public required string Identifier { get; set; }

        public override bool Equals(object? obj) => Equals(obj as SurfacePk);

        public bool Equals(SurfacePk? other)
            => other is not null
            && Year == other.Year
            && Harvester == other.Harvester
            && Identifier == other.Identifier;

        /// <summary>
        /// Lets the key be compared through the generic key interface; a key of any other type
        /// gives false.
        /// </summary>
        public bool Equals(IPrimaryKey<psurfac>? other) => Equals(other as SurfacePk);

        public override int GetHashCode() => HashCode.Combine(Year, Harvester, Identifier);

        public Expression<Func<psurfac, bool>> ToPredicate()
            => x => x.ANNEEV_XX.Equals(Year) && x.CODTIE_TI.Equals(Harvester) && x.IDENTP_SU.Equals(Identifier);
    }

    public class SurfaceSumUpPk : IPrimaryKey<psurfcu>, IEquatable<SurfaceSumUpPk>
    {
        public required string Year { get; set; }
        public required string Harvester { get; set; }
        public required string Company { get; set; }
        public required string Type { get; set; }
        public required string Code1 { get; set; }
        public required string Code2 { get; set; }
        /// <summary>
        /// This flag counts as part of the key just like the strings: two keys that differ only in
        /// this flag are distinct, and the predicate requires NPPESE_SU to match it.
        /// </summary>
        public required bool IgnoreInWeighing { get; set; }

        public override bool Equals(object? obj) => Equals(obj as SurfaceSumUpPk);

        public bool Equals(SurfaceSumUpPk? other)
            => other is not null
            && Year == other.Year
            && Harvester == other.Harvester
            && Company == other.Company
            && Type == other.Type
            && Code1 == other.Code1
            && Code2 == other.Code2
            && IgnoreInWeighing == other.IgnoreInWeighing;

        public bool Equals(IPrimaryKey<psurfcu>? other) => Equals(other as SurfaceSumUpPk);

        /// <summary>
        /// HashCode.Combine accepts up to eight values, so all seven fields fit in one call.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(Year, Harvester, Company, Type, Code1, Code2, IgnoreInWeighing);

        public Expression<Func<psurfcu, bool>> ToPredicate()
            => x => x.ANNEEV_XX.Equals(Year)
            && x.CODTIE_TI.Equals(Harvester)
            && x.CODSOC_SO.Equals(Company)
            && x.TYPCUM_TS.Equals(Type)
            && x.COD001_TS.Equals(Code1)
            && x.COD002_TS.Equals(Code2)
            && x.NPPESE_SU.Equals(IgnoreInWeighing);
    }
}
