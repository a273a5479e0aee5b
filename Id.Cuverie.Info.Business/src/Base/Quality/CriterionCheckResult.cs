namespace Id.Cuverie.Info.Business.Base.Quality;

/// <summary>
/// Outcome of a quality criterion check: Valid is false only for blocking failures, Message lists
/// what was found.
/// </summary>
public record CriterionCheckResult(bool Valid, string Message);
