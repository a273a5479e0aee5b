/*
 * Signs equal to +1 and -1, usable directly as multipliers.
 */
namespace Id.Cuverie.Info.Business.Base;

public enum MathSign {
	Positive = 1,
	Negative = -1
}
