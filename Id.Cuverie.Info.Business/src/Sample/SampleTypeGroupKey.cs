/*
 * Business key for a sample type group: its code is copied into a SampleTypeGroupPk, the primary
 * key of the anagrp entity.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.Sample;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Sample
{
    public class SampleTypeGroupKey : AbstractCodeBusinessKey<anagrp>
    {
        public override IPrimaryKey<anagrp> ToPrimaryKey()
        {
            return new SampleTypeGroupPk { Code = this.Code };
        }
    }
}
