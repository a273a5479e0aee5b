/*
 * Identifies one anaechd row by a sample number and an analysis number, and compares keys by
 * value. Equality, hashing and ToPredicate all use the same two strings. SampleNumber is matched
 * on NUMECH_AE, the same column name that SampleHeaderPk filters on for anaeche.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleDetailPk : IPrimaryKey<anaechd>, IEquatable<IPrimaryKey<anaechd>>, IEquatable<SampleDetailPk>
    {
        public required string SampleNumber { get; set; }
        public required string AnalysisNumber { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as SampleDetailPk);
        }

        public bool Equals(SampleDetailPk? other)
        {
            // A null other returns false. Example: sample "1" with analysis "2" differs from
            // sample "1" with analysis "3".
            return other != null &&
                   SampleNumber == other.SampleNumber &&
                   AnalysisNumber == other.AnalysisNumber;
        }

        public bool Equals(IPrimaryKey<anaechd>? other)
        {
            return Equals(other as SampleDetailPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(SampleNumber, AnalysisNumber);
        }

        public Expression<Func<anaechd, bool>> ToPredicate()
        {
            // The values are read through this when the query runs.
            return x => x.NUMECH_AE == SampleNumber && x.NUMANA_AD == AnalysisNumber;
        }
    }
}
