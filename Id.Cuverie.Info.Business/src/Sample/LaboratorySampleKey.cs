/*
 * Business key for a laboratory sample that turns its identifier into the sample header primary
 * key of anaeche.
 */
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Sample;

public class LaboratorySampleKey : AbstractIdentifierBusinessKey<anaeche>
{
    /// <inheritdoc/>
    override public IPrimaryKey<anaeche> ToPrimaryKey() =>
        new SampleHeaderPk() { Identifier = Identifier };
}
