/*
 * Three cache duration tiers for parameters, ordered from shortest to longest.
 */
namespace Id.Cuverie.Info.Business.Parameters;

internal enum ParametersCacheDuration {
	ShortTerm,
	MidTerm,
	LongTerm
}
