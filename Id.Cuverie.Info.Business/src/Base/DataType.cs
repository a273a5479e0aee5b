/*
 * Four data kinds with fixed integer values 0 through 3.
 */
namespace Id.Cuverie.Info.Business.Base;

public enum DataType {
	Alphanumeric = 0,
	Numeric = 1,
	Memo = 2,
	Misc = 3
}
