/*
 * Three composition modes with default values 0, 1 and 2.
 */
namespace Id.Cuverie.Info.Business.Center.PressCenter;

public enum CompositionMode {
	Standard,
	Marc,
	List
}
