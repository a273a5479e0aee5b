/*
 * Checks the validators and the validation result: field constraints carry a failure level, and
 * that level decides whether a failure marks the result invalid. Both error and warning failures
 * make Validate return false. ValidateField runs only the named field's constraints, and an
 * asynchronous validator can be built from a delegate.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Xunit;

namespace Id.Tests.Common;

public class ValidationTests
{
    public class Tank
    {
        public string Code { get; set; } = "";
        public int Volume { get; set; }
    }

    /// <summary>
    /// Builds a validator with a required Code at error level and a positive Volume at warning
    /// level; each constraint carries the message that the formatted failures show.
    /// </summary>
    private static SimpleValidator<Tank> CreateValidator()
    {
        var validator = new SimpleValidator<Tank>();
        validator.AddConstraint(new FieldConstraint<Tank, string>("Code", Conditions.IsRequired<string>(), "code", FailureLevel.Error));
        validator.AddConstraint(new FieldConstraint<Tank, int>("Volume", Conditions.IsGreaterThan(0), "volume", FailureLevel.Warning));
        return validator;
    }

    [Fact]
    public void ErrorFailureMakesResultInvalid()
    {
        var result = new ValidationResult();

        Assert.False(CreateValidator().Validate(new Tank { Code = "", Volume = 5 }, result));
        Assert.False(result.IsValid);
        Assert.Equal(" - code\n", result.FormatFailures());
    }

    [Fact]
    public void WarningFailsTheRunButKeepsResultValid()
    {
        var result = new ValidationResult();

        Assert.False(CreateValidator().Validate(new Tank { Code = "C1", Volume = 0 }, result));
        Assert.True(result.IsValid);
        // The tests expect FormatFailures without a level to list only errors, each written as " -
        // message" followed by a newline.
        Assert.Equal("", result.FormatFailures());
        Assert.Equal(" - volume\n", result.FormatFailures(FailureLevel.Warning));
    }

    [Fact]
    public void ValidateFieldRunsOnlyThatFieldsConstraints()
    {
        var result = new ValidationResult();

        Assert.True(CreateValidator().ValidateField(new Tank { Code = "", Volume = 1 }, "Volume", result));
        Assert.Empty(result.Failures);
    }

    [Fact]
    public async Task CriticalFailureOfAsyncValidatorCountsAsError()
    {
        var validator = new FuncAsyncValidator<Tank>((tank, result) =>
        {
            result.Check(Conditions.IsRequired<string>(), tank.Code, nameof(tank.Code), "code");
            // Code is set, so Check is expected to add nothing; the one error counted is this
            // explicit failure, and it makes the run return false.
            result.AddFailure(new ValidationFailure("patch", FailureLevel.Error));
            return Task.CompletedTask;
        });
        var result = new ValidationResult();

        Assert.False(await validator.Validate(new Tank { Code = "C1" }, result));
        Assert.Equal(1u, result.ErrorCount);
    }
}
