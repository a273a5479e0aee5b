/*
 * Business key for a sample type: its code is copied into a SampleTypePk, the primary key of the
 * anatyp entity.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.Sample;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Sample
{
    public class SampleTypeKey : AbstractCodeBusinessKey<anatyp>
    {
        public override IPrimaryKey<anatyp> ToPrimaryKey()
        {
            return new SampleTypePk { Code = this.Code };
        }
    }
}
