/*
 * Handles fraction value records, with FractionValueInfo as the model and pfraval as the table.
 * Base data handling comes from BasicApportsDataWorker, with application and option names set in
 * the constructor. Save validation is delegated to FractionValueValidator, which requires the
 * fraction code, type code and value. It also checks that both codes exist. Deletion is refused
 * while pfracti rows reference the value's fraction code.
 */
namespace CalreRex.Info.Business.Products
{
    using CalreRex.Data.Base;
    using CalreRex.Data.Entities;
    using CalreRex.Data.Entities.Model;
    using CalreRex.Info.Model.Products;
    using Id.Common.Info.Business.Worker;
    using Id.Common.Validation;
    using BriroDor.Base;
    using BriroDor.Validation;
    using Id.Service.Base;

    /// <summary>
    /// C#<remarks>
    /// <para>Classe générée. Ne pas modifier.</para>
    /// </remarks>VB.NET<remarks>
    /// <para>Classe générée. Ne pas modifier.</para>
    /// </remarks>
    /// </summary>
    public class FractionValueWorker : BasicApportsDataWorker<FractionValueInfo, pfraval>
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public FractionValueWorker(IDalWrapper dal, IDalBase dalBase)
            : base(dal, dalBase)
        {
            this.ApplicationName = "VITPRE";
            this.OptionName = "PS_FRACTI";
        }

        /// <summary>
        /// Obtient un validateur.
        /// </summary>
        /// <param name="updateContext">Contexte.</param>
        protected override IAsyncValidator<FractionValueInfo> GetValidator(UpdateContext updateContext)
        {
            // The previous object is passed only when an update context exists, and null is passed
            // on creation. withFraction keeps its default of true, so FractionCode must exist in
            // pfracti.
            return new FractionValueValidator(dal as IDalApports, updateContext?.PreviousObject);
        }

        /// <summary>
        /// Obtient un validateur de suppression.
        /// </summary>
        protected override IAsyncValidator<FractionValueInfo> GetDeletionValidator()
        {
            return new
                FuncAsyncValidator<FractionValueInfo>(
                async (obj, result) =>
                {
                    ConstraintConditionContext<FractionValueInfo> context = new ConstraintConditionContext<FractionValueInfo>()
                    {
                        Result = result,
                        TestedObject = obj,
                        BaseMessage = "La valeur de fractionnement est utilisée dans {0}",
                        ColumnName = "Code"
                    };
                    // The deletion check matches pfracti's CODFRA_FR column against the value's
                    // FractionCode. Any match adds a failure built from BaseMessage with "les
                    // fractionnements".
                    await this.ConstraintConditionAsync<pfracti>(context, "les fractionnements", (PfractiFields.CODFRA_FR, x => x.FractionCode));
                }
                );
        }

    }

}
