/*
 * Access rights valued 1, 2 and 4, each a distinct bit.
 */
namespace Id.Cuverie.Info.Business.Common;

public enum AccessType {
	Access = 1,
	Write = 2,
	Delete = 4
}
