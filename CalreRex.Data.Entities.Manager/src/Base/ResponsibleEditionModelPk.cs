/*
 * Key for prspmbc rows made of a Responsible and a Model code, usable as a value-equal dictionary
 * key and as a query filter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class ResponsibleEditionModelPk : IPrimaryKey<prspmbc>
{
    public required string Responsible { get; set; }
    public required string Model { get; set; }

    public override bool Equals([NotNullWhen(true)] object? obj)
    {
        return Equals(obj as ResponsibleEditionModelPk);
    }

    public bool Equals(ResponsibleEditionModelPk? other)
    {
        return other != null && Responsible == other.Responsible && Model == other.Model;
    }

    /// <summary>
    /// Bridges interface equality to the typed overload; other key types cast to null and compare
    /// unequal.
    /// </summary>
    public bool Equals(IPrimaryKey<prspmbc>? other)
    {
        return Equals(other as ResponsibleEditionModelPk);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Responsible, Model);
    }

    public Expression<Func<prspmbc, bool>> ToPredicate()
    {
        // Model is matched against CODETA_EE.
        return x => x.CODRSP_RP.Equals(Responsible) && x.CODETA_EE.Equals(Model);
    }
}
