using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Movement.Common;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Transfer;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Movement.Transfer.Validator
{
    /// <summary>
    /// Class TransferOenologicalProductAddingInfoValidator
    /// </summary>
    public class TransferOenologicalProductAddingInfoValidator : AbstractOenologicalProductAddingInfoValidator<TransferOenologicalProductAddingInfo>

    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransferOenologicalProductAddingInfoValidator"/> class.
        /// </summary>
        /// <param name="dal">The dall use to retrieve data.</param>
        public TransferOenologicalProductAddingInfoValidator(ILanteNiaDal dal) : base(dal)
        {
        }
    }
}
