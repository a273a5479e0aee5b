/*
 * Record bundling a unit name with multiplier, divisor and decimal-place count.
 */
namespace CalreRex.Info.Business.Articles
{
    internal record ConversionParameter(string Unit, decimal Multiplier, decimal Diviser, int DecimalPlaces);
}
