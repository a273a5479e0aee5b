/*
 * Checks a commitment rule before it is saved: the object must be present, and Code, Label and
 * ShortLabel must be filled. When it is a creation, the Code must also not match a rule already in
 * the database. Each check records its failure on the given ValidationResult, so one pass can
 * report several problems.
 */
using System;
using System.Threading.Tasks;

using BriroDor.Base;
using Id.Common.Validation;
using CalreRex.Info.Model.Commitments;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using Id.Common.Condition;
using CalreRex.Info.Model.Base;
using CalreRex.Data.Entities.Manager.Commitments;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Info.Model.Products;
using Id.Common.Builder;
using CalreRex.Data.Entities.Manager.Products;

namespace CalreRex.Info.Business.Commitments
{
	public class CommitmentRuleValidator : AbstractAsyncValidator<CommitmentRuleInfo>
	{
		private IDalApports dal;
		/// <summary>
		/// The stored version of the rule when editing; null marks a creation, which is the only
		/// case where the duplicate-code failure below is added.
		/// </summary>
		private CommitmentRuleInfo previousObj;

		public CommitmentRuleValidator(IDalApports dal, CommitmentRuleInfo previousObj)
		{
			this.dal = dal;
			this.previousObj = previousObj;
		}

		protected override async Task DoValidation(CommitmentRuleInfo obj, ValidationResult result, System.Threading.CancellationToken cancellationToken = default)
		{
			// L'objet ne doit pas être null
			Validation.Check(result, Conditions.IsNotNull<CommitmentRuleInfo>(), obj, "CommitmentRuleInfo", "L'objet CommitmentRuleInfo ne peut pas être null");

			// Code
			Validation.Check(result, Conditions.IsRequired<string>(), obj?.Code, "Code", "Le code est obligatoire");

			// The existence query is keyed on the submitted Code; an existing rule with that Code
			// is a failure only for a creation, since editing keeps the same Code.
			if (previousObj==null & (await ManagerFactory.GetManager<ICommitmentRuleManager>().CheckIfExistsAsync(dal.Dal, new CommitmentRulePk { Code = obj?.Code })))
			{
				result.AddFailure(new ValidationFailure("Code", obj?.Code, "La règle d'engagement existe déjà"));
			}

			// Libelle
			Validation.Check(result, Conditions.IsRequired<string>(), obj?.Label, "Libelle", "Le libellé est obligatoire");

			// LibelleReduit
			Validation.Check(result, Conditions.IsRequired<string>(), obj?.ShortLabel, "LibelleReduit", "Le libellé réduit est obligatoire");

		}
	}
}
