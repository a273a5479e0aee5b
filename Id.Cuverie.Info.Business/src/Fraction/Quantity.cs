/*
 * A kilo and volume pair for one split destination, copied whenever it is assigned.
 */
namespace Id.Cuverie.Info.Business.Fraction
{
    public struct Quantity
	{
		public int Kilos { get; set; }
		public double Volume { get; set; }
	}
}
