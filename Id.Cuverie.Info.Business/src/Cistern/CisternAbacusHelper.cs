/*
 * Converts between a compartment's volume and its fill height using a table of (Hauteur, Volume)
 * rows, interpolating on a straight line between the two rows that bracket the requested value.
 * Volumes passed in and returned are table volumes divided by 100, and both methods return null
 * when no usable pair of rows exists.
 */
using Id.Cuverie.Model.Cistern;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternAbacusHelper
{
	public int? VolumeToHeight(IList<CisternCompartmentAbacusInfo> abacus, double volume)
	{
		if (abacus == null || abacus.Count == 0)
		{
			return null;
		}
		if (volume <= 0)
		{
			return null;
		}
		// Scales the argument to table units, so 20 becomes 2000 for comparison with item.Volume.
		double volumeInLitters = Math.Round(volume * 100, 2);
		(double LowerHeight, double LowerVolume) = (0, 0);
		(double UpperHeight, double UpperVolume) = (0, 0);
		bool exact = true;
		foreach (var item in abacus.Where(a => a.Volume > 0)
				 .OrderBy(a => a.Volume))
		{
			if (item.Volume <= volumeInLitters)
			{
				LowerHeight = item.Hauteur;
				LowerVolume = item.Volume;
				continue;
			}

			exact = false;
			UpperHeight = item.Hauteur;
			UpperVolume = item.Volume;
			break;
		}
		// Reached when no row exceeds the target, so a volume at or past the top row yields that
		// row's height.
		if (exact)
		{
			return (int)(LowerHeight > 0 ? LowerHeight : 0);
		}
		if (UpperVolume == volumeInLitters)
		{
			return (int)UpperHeight;
		}
		if (UpperVolume > 0 && LowerVolume > 0 && UpperVolume > 0 && LowerHeight > 0 && UpperHeight > 0 && LowerVolume != UpperVolume)
		{
			// With rows (height 100, volume 1000) and (200, 3000), target 2000 gives slope 0.05
			// and 2000*0.05 + (100 - 50) = 150.
			return
			(int)Math.Round(volumeInLitters * (UpperHeight - LowerHeight) / (UpperVolume - LowerVolume) + (LowerHeight - LowerVolume * ((UpperHeight - LowerHeight) / (UpperVolume - LowerVolume))));
		}
		return null;
	}
	public double? HeightToVolume(IList<CisternCompartmentAbacusInfo> abacus, int height)
	{
		CisternCompartmentAbacusInfo? previous = abacus.Where(a => a.Hauteur <= height)
			.OrderByDescending(a => a.Hauteur)
			.FirstOrDefault();

		if (previous == null)
		{
			return null;
		}
		if (previous.Hauteur == height)
		{
			return (Math.Round(previous.Volume / 100d, 2));
		}
		// A lower row at height 0 is rejected because x1 is a divisor below.
		if (previous.Hauteur == 0)
		{
			return null;
		}
		var next = abacus.Where(a => a.Hauteur > height)
			.OrderBy(a => a.Hauteur)
			.FirstOrDefault();
		if (next == null)
		{
			return null;
		}
		(double x1, double y1) = ((double)previous.Hauteur, (double)previous.Volume);
		(double x2, double y2) = ((double)next.Hauteur, (double)next.Volume);

		// Solves the line through both rows: with (100,1000) and (200,3000), the divisor is -1,
		// the intercept -1000 and the slope 20, so height 150 gives 2000, returned as 20.
		var divisor = (x2 * -1) / x1 + 1;
		if (divisor == 0)
		{
			return null;
		}
		double intercept = ((y2 - x2 * y1 / x1) / divisor);
		double slope = (y1 - intercept) / x1;
		double result = (height * slope + intercept) / 100;
		return Math.Round(result, 2);

	}
}
