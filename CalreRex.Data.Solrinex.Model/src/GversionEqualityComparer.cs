using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace CalreRex.Data.Solrinex.Model;

public class GversionEqualityComparer : IEqualityComparer<gversion>
{
    public bool Equals(gversion? x, gversion? y)
    {
        if (x == null && y == null)
        {
            return true;
        }

        if (x == null || y == null)
        {
            return false;
        }

        // NUMENR_XX is left out, so records differing only in it count as duplicates.
        return string.Equals(x.NOMAPP_XX, y.NOMAPP_XX) && string.Equals(x.VRSAPP_XX, y.VRSAPP_XX) && string.Equals(x.TRCWDD_VS, y.TRCWDD_VS);
    }

    /// <summary>
    /// Hash covers the same three fields Equals compares, so equal records land in one bucket; a
    /// field that is null hashes as zero, matching how Equals accepts it.
    /// </summary>
    public int GetHashCode([DisallowNull] gversion obj)
    {
        // Overflow wraps rather than throwing.
        unchecked
        {
            int hashcode = 17;
            hashcode = (hashcode * 23) + (obj.NOMAPP_XX?.GetHashCode() ?? 0);
            hashcode = (hashcode * 23) + (obj.VRSAPP_XX?.GetHashCode() ?? 0);
            return (hashcode * 23) + (obj.TRCWDD_VS?.GetHashCode() ?? 0);
        }
    }

    public static readonly GversionEqualityComparer Instance = new GversionEqualityComparer();
}
