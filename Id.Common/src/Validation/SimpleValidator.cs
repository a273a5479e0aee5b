using System;
using System.Collections.Generic;
using Id.Common.Introspection;

namespace Id.Common.Validation;

/// <summary>
/// A class that validate a data object.
/// </summary>
/// <typeparam name="T">The type to validate</typeparam>
public class SimpleValidator<T> : IFieldValidator<T>
{
    protected IList<IConstraint<T>> constraints;

    /// <summary>
    /// Gets or sets the number maximal of failed errors which stops validation.
    /// Default is 65535.
    /// </summary>
    public ushort MaxFailures { get; set; }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public SimpleValidator()
    {
        constraints = new List<IConstraint<T>>();
        // Maximum of ushort, so by default nearly every failure is counted before stopping.
        this.MaxFailures = 65535;
    }

    /// <summary>
    /// Adds a constraint in the validator.
    /// </summary>
    /// <param name="ctr">The constraint to add.</param>
    public void AddConstraint(IConstraint<T> ctr)
    {
        constraints.Add(ctr);
    }

    /// <summary>
    /// Removes a constraint in the validator.
    /// </summary>
    /// <param name="ctr">The constraint to remove.</param>
    public void RemoveConstraint(IConstraint<T> ctr)
    {
        // Removes the first matching instance only.
        constraints.Remove(ctr);
    }

    /// <summary>
    /// Check that the data respect all the constraints assigned to this validator.
    /// </summary>
    public bool Validate(T obj, ValidationResult result)
    {
        // A null field name means every constraint runs.
        return this.DoValidate(obj, null, result);
    }

    /// <summary>
    /// Runs only constraints whose field name matches exactly; custom constraints with a null field
    /// never run here.
    /// </summary>
    public bool ValidateField(T obj, string fieldName, ValidationResult result)
    {
        return this.DoValidate(obj, fieldName, result);
    }


    protected bool DoValidate(T obj, string fieldName, ValidationResult result)
    {
        ValidationContext context = new ValidationContext();
        context.Result = result;
        this.CallBeforeValidation(new ValidationEventArgs(context));

        // Counts failing constraints, not failure entries.
        UInt16 nbFailures = 0;
        bool valid = true;
        foreach (IConstraint<T> ctr in constraints)
        {
            if (fieldName == null || fieldName == ctr.FieldName)
            {
                if (!ctr.DoValidation(obj, context))
                {
                    valid = false;
                    nbFailures++;
                    // A MaxFailures of 0 still stops after the first failure, since 1 >= 0.
                    if (nbFailures >= MaxFailures) break;
                }
            }
        }

        this.CallAfterValidation(new ValidationEventArgs(context));
        // Returns only this run's outcome, unlike the abstract validators, which read
        // result.IsValid.
        return valid;
    }

    /// <summary>
    /// Event called before validation.
    /// </summary>
    public event ValidationEventHandler BeforeValidation;

    /// <summary>
    /// Event called after validation.
    /// </summary>
    public event ValidationEventHandler AfterValidation;

    protected void CallAfterValidation(ValidationEventArgs eventArgs)
    {
        if (AfterValidation != null)
        {
            AfterValidation(this, eventArgs);
        }
    }

    protected void CallBeforeValidation(ValidationEventArgs eventArgs)
    {
        if (BeforeValidation != null)
        {
            BeforeValidation(this, eventArgs);
        }
    }
}
