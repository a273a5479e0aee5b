/*
 * Key for mixtione rows built from a Batch and its Finished value, both compared as strings.
 */
namespace Id.Cuverie.Data.Entities.Manager.MixingProjects;

using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

using System;
using System.Linq.Expressions;

public class MixingProjectHeaderPk : IPrimaryKey<mixtione>
{
    public required string Batch { get; set; }
    public required string Finished { get; set; }

    public override bool Equals(object obj) => Equals(obj as MixingProjectHeaderPk);
    public bool Equals(MixingProjectHeaderPk other) => other != null && Batch == other.Batch && Finished == other.Finished;
    public bool Equals(IPrimaryKey<mixtione> other) => Equals(other as MixingProjectHeaderPk);
    public override int GetHashCode() => HashCode.Combine(Batch, Finished);
    /// <summary>
    /// Finished is part of the key, so the same Batch with a different Finished value selects a
    /// different row.
    /// </summary>
    public Expression<Func<mixtione, bool>> ToPredicate() => (x => x.LOTMIX_XE.Equals(Batch) && x.TERMIN_XE.Equals(Finished));
}
