namespace CalreRex.Info.Business.Products
{
    using CalreRex.Data.Entities;
    using CalreRex.Data.Entities.Manager.Products;
    using CalreRex.Data.Entities.Model;
    using CalreRex.Info.Model.Products;
    using Id.Common.Condition;
    using Id.Common.Info.Business;
    using Id.Common.Validation;
    using BriroDor.Validation;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// C#<remarks>
    /// <para>Classe générée. Ne pas modifier.</para>
    /// </remarks>VB.NET<remarks>
    /// <para>Classe générée. Ne pas modifier.</para>
    /// </remarks>
    /// </summary>
    public class FractionValueValidator : AbstractAsyncValidator<FractionValueInfo>
    {
        /// <summary>
        /// The IDalApports instance used for both existence checks.
        /// </summary>
        private IDalApports dal;

        /// <summary>
        /// False when the values are validated with their split, which is not stored yet.
        /// </summary>
        private bool withFraction;

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="dal">Dal utilisé pour la validation.</param>
        public FractionValueValidator(IDalApports dal, FractionValueInfo previousObj, bool withFraction = true)
        {
            // previousObj is accepted but not kept, so validation is the same for creation and
            // update.
            this.dal = dal;
            this.withFraction = withFraction;
        }

        /// <summary>
        /// Effectue la validation
        /// </summary>
        protected override
            async Task DoValidation(FractionValueInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            result.Check(Conditions.IsRequired<string>(), () => obj.FractionCode, "Le code de fractionnement est obligatoire");
            // The existence check runs even when the code is missing, so one empty field can add
            // two failures.
            if (withFraction) await result.CheckAsync(new DataExistsCondition<pfracti>(dal.Dal), new FractionPk { Code = obj.FractionCode }, "FractionCode", "Le code de fractionnement n'existe pas");
            result.Check(Conditions.IsRequired<string>(), () => obj.FractionTypeCode, "Le code du type de fractionnement est obligatoire");
            await result.CheckAsync(new DataExistsCondition<pfratyp>(dal.Dal), new FractionTypePk { Code = obj.FractionTypeCode }, "FractionTypeCode", "Le code du type de fractionnement n'existe pas");
            // A double always has a value, so this check depends on how IsRequired treats a zero.
            result.Check(Conditions.IsRequired<double>(), () => obj.Value, "Le valeur est obligatoire");
        }

    }

}
