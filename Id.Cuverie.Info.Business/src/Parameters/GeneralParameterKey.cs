/*
 * Identifies a general parameter entry by its Param and Index values, treats two keys as equal
 * when both values match, and turns the key into a ParamcatPk primary key for the paramcat entity.
 */
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Parameters;

public class GeneralParameterKey :
    BusinessKey<paramcat>,
    IEquatable<GeneralParameterKey>
{
    public required string Param { get; set; }

    /// <summary>
    /// Defaults to "01", so a key that sets only Param equals one that sets the same Param with
    /// Index "01".
    /// </summary>
    public string Index { get; set; } = "01";

    #region Object methods

    public override bool Equals(object? obj)
    {
        return Equals(obj as GeneralParameterKey);
    }

    public bool Equals(GeneralParameterKey? other)
    {
        return other is not null &&
               Param == other.Param &&
               Index == other.Index;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Param, Index);
    }

    #endregion Object methods
    public override IPrimaryKey<paramcat> ToPrimaryKey()
    {
        return new ParamcatPk
        {
            Param = Param,
            Index = Index
        };
    }
}
