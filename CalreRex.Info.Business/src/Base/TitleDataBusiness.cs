/*
 * Defines how title records (the ptabfic table, keyed by a code) are validated and maintained.
 * TitleValidator plugs the title key and manager into the generic table validator, and TitleWorker
 * returns that validator for saves. Before a deletion, the worker's deletion validator looks in
 * the third-party, address and contact tables for rows still holding the title's code, and records
 * a failure for each table that has one.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Validation;
using Id.Service.Base;
using BriroDor.Base;
using CalreRex.Data.Entities.Manager.Base;
using Id.Common.Info.Business.Worker;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using System;
using System.Linq.Expressions;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Service.Base;
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Service.Base;
using System;
using Id.Service.Base;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Base;
using Id.Common.Query.Criteria;

namespace CalreRex.Info.Business.Base
{
    public class TitleValidator : AbstractGenericTableValidator<TitleInfo>
    {
        public TitleValidator(IDalApports dal, TitleInfo previousObj, string fullEntityName) : base(dal, previousObj, fullEntityName)
        { }

        /// <summary>
        /// Wraps the code in a TitlePk so the base validator can look a title up by its code.
        /// </summary>
        protected override IPrimaryKey<ptabfic> CreatePk(string code)
        {
            return new TitlePk() { Code = code };
        }

        protected override IManager<ptabfic, uint> GetManager()
        {
            return ManagerFactory.GetManager<ITitleManager>();
        }
    }



    public class TitleWorker : AbstractGenericTableWorker<TitleInfo>
    {
        public TitleWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
        {
            OptionName = "PS_TABFIC#CIVILE";
            ApplicationName = "VITPRE";

            // Stored as a factory rather than an instance, so each call resolves the title manager
            // again from ManagerFactory.
            ManagerCreator = () => ManagerFactory.GetManager<ITitleManager>();
        }

        protected override IAsyncValidator<TitleInfo> GetValidator(UpdateContext updateContext)
        {
            // With no update context the validator gets a null previous object, otherwise the
            // context's previous version. The as cast gives null if dal is not an IDalApports.
            return new TitleValidator(dal as IDalApports, updateContext?.PreviousObject, "La civilité");

        }

        protected override IAsyncValidator<TitleInfo> GetDeletionValidator()
        {
            return new FuncAsyncValidator<TitleInfo>(
            async (obj, result) =>
            {
                // Shared by the three checks below. Each check gives a table label that fills {0}
                // in BaseMessage, plus the referencing column paired with a selector that reads
                // the title's Code.
                var context = new ConstraintConditionContext<TitleInfo>()
                {
                    Result = result,
                    TestedObject = obj,
                    BaseMessage = "La civilité est utilisée dans {0}",
                    ColumnName = "Code"
                };


                await ConstraintConditionAsync<ptiersp>(context, "les tiers",
                    (PtierspFields.CIVILE_XX, x => x.Code));

                await ConstraintConditionAsync<ptiersa>(context, "les adresses",
                        (PtiersaFields.CIVILE_XX, x => x.Code));

                await ConstraintConditionAsync<ptiersc>(context, "les contacts",
                    (PtierscFields.CIVILE_XX, x => x.Code));

                
            });
        }
    }

}
