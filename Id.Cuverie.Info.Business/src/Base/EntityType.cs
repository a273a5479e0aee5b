/*
 * Two entity kinds, Product and Dca, valued 0 and 1.
 */
namespace Id.Cuverie.Info.Business.Base;

public enum EntityType {
	Product = 0,
	Dca = 1
}
