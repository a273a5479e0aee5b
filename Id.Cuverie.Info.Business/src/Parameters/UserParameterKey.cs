/*
 * Identifies a user parameter entry by user, section, keyword and numeric index, treats two keys
 * as equal when all four match, and copies them into a UserParameterPk primary key for the
 * parutilis entity.
 */
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Parameters;

public class UserParameterKey :
    BusinessKey<parutilis>,
    IEquatable<UserParameterKey>
{
    public required string User { get; set; }

    public required string Section { get; set; }

    public required string Keyword { get; set; }

    /// <summary>
    /// Not required, so it stays 0 when unset.
    /// </summary>
    public int Index { get; set; }

    #region Object methods

    public override bool Equals(object? obj)
    {
        return Equals(obj as UserParameterKey);
    }

    public bool Equals(UserParameterKey? other)
    {
        // Strings compare with case-sensitive ==, so users "A" and "a" give different keys.
        return other is not null &&
               User == other.User &&
               Section == other.Section &&
               Keyword == other.Keyword &&
               Index == other.Index;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(User, Section, Keyword, Index);
    }

    #endregion Object methods

    public override IPrimaryKey<parutilis> ToPrimaryKey()
    {
        return new UserParameterPk
        {
            User = User,
            Section = Section,
            Keyword = Keyword,
            Index = Index
        };
    }
}
