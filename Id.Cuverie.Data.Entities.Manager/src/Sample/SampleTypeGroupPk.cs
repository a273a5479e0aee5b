/*
 * Matches anagrp rows whose CODANA_AG equals the Code inherited from AbstractCodePk, read when the
 * query runs.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleTypeGroupPk: AbstractCodePk<anagrp>
    {
        public override Expression<Func<anagrp, bool>> ToPredicate()
        {
            return x => x.CODANA_AG.Equals(Code);
        }
    }
}
