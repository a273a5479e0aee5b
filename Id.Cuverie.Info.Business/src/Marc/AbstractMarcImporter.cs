/*
 * Base for importers of marc data that keeps the data-access object and leaves Import and Remove
 * to subclasses. Subclasses call ComputeFraction to split details and call Validate or
 * ValidateDeletion to throw DataValidationException when the result is invalid. The validators
 * come from overridable factory methods, and the deletion check does nothing unless a subclass
 * supplies a validator.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Fraction;
using Id.Cuverie.Model.Marc;

namespace Id.Cuverie.Info.Business.Marc
{
  internal abstract class AbstractMarcImporter : IMarcImporter
  {
    protected IDalCuverie dal;

    public abstract Task Import(MarcInfo marc);

    public abstract Task Remove(MarcIdentifierInfo marcId);

    public AbstractMarcImporter(IDalCuverie dal)
    {
      this.dal = dal;
    } // end of	AbstractMarcImporter

    /// <summary>
    /// Rebuilds marc.Details in its original order. A detail with no SplitType becomes one clone
    /// for each entry ComputeVolumes returns, taking the key as SplitType and the entry's kilos and
    /// volume. If ComputeVolumes returns nothing, that detail is dropped. A null Volume is passed
    /// as its default value. Details that already have a SplitType are kept unchanged.
    /// </summary>
    protected async Task ComputeFraction(MarcInfo marc)
    {
      var helper = new FractionHelper(dal.Dal);
      IList<MarcDetailInfo> newDets = new List<MarcDetailInfo>();

      foreach (var det in marc.Details)
      {
        if (string.IsNullOrEmpty(det.SplitType))
        {
          foreach (var kvp in await helper.ComputeVolumes(marc.Fraction, det.Kilos, det.Volume.GetValueOrDefault()))
          {
            var d = det.Clone() as MarcDetailInfo;
            d.SplitType = kvp.Key;
            d.Kilos = kvp.Value.Kilos;
            d.Volume = kvp.Value.Volume;

            newDets.Add(d);
          }
        }
        else
        {
          newDets.Add(det);
        }
      }

      marc.Details = newDets;
    } // end of	ComputeFraction

    protected virtual async Task Validate(MarcInfo marc)
    {
      var validator = CreateValidator();
      var result = new Id.Common.Validation.ValidationResult();

      await validator.Validate(marc, result, default);

      if (!result.IsValid)
      {
        throw new Id.Common.Validation.DataValidationException(result);
      }
    } // end of	Validate

    protected virtual Id.Common.Validation.IAsyncValidator<MarcInfo> CreateValidator()
    {
      return new MarcInfoValidator(dal);
    } // end of	CreateValidator

    /// <summary>
    /// Returns without checking anything when CreateDeletionValidator gives null, which is the base
    /// behaviour.
    /// </summary>
    protected virtual async Task ValidateDeletion(MarcIdentifierInfo marcId)
    {
      var result = new Id.Common.Validation.ValidationResult();
      var validator = CreateDeletionValidator();

      if (validator == null)
      {
        return;
      }
      await validator.Validate(marcId, result, default);

      if (!result.IsValid)
      {
        throw new Id.Common.Validation.DataValidationException(result);
      }
    } // end of	ValidateDeletion

    protected virtual Id.Common.Validation.IAsyncValidator<MarcIdentifierInfo> CreateDeletionValidator()
    {
      return null;
    } // end of	CreateDeletionValidator
  }
}
