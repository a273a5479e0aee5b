/*
 * Direction of a movement: Input is 0 and Output is 1.
 */
namespace Id.Cuverie.Info.Business.Base;

public enum InputOutputKind {
	Input = 0,
	Output = 1
}
