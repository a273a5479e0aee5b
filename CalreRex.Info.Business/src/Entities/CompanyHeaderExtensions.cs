using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.Entities;

public static class CompanyHeaderExtensions
{
	/// <summary>
	/// Returns the first detail, in the order of Details, whose period contains the date, so
	/// overlapping periods resolve to the earlier one; returns null when none matches.
	/// </summary>
	public static HeaderDetailRecord GetDetailAtDate(this CompanyHeader header, DateOnly date)
	{
		foreach (var detail in header.Details)
		{
			if (IsDetailValidAtDate(detail, date))
			{
				return new HeaderDetailRecord(header.Header, detail);
			}
		}

		return null;
	}

	/// <summary>
	/// Bounds are inclusive at both ends; a missing start or end leaves that side open, and a
	/// detail with neither is valid on every date.
	/// </summary>
	private static bool IsDetailValidAtDate(psocend detail, DateOnly date)
	{
		// Case 1: both DebutES and FinES have values
		if (detail.DATDEB_ES.HasValue)
		{
			if (detail.DATFIN_ES.HasValue)
			{
				// Check if date falls within the range
				if (date.CompareTo(detail.DATDEB_ES.Value) >= 0 && date.CompareTo(detail.DATFIN_ES.Value) <= 0)
				{
					return true;
				}
			}
		}

		// Case 2: only DebutES has a value
		if (detail.DATDEB_ES.HasValue)
		{
			if (!detail.DATFIN_ES.HasValue)
			{
				// Check if date is after or equal to DebutES
				if (date.CompareTo(detail.DATDEB_ES.Value) >= 0)
				{
					return true;
				}
			}
		}

		// Case 3: only FinES has a value
		if (!detail.DATDEB_ES.HasValue)
		{
			if (detail.DATFIN_ES.HasValue)
			{
				// Check if date is before or equal to FinES
				if (date.CompareTo(detail.DATFIN_ES.Value) <= 0)
				{
					return true;
				}
			}
		}

		// Case 4: both DebutES and FinES are empty
		if (!detail.DATDEB_ES.HasValue)
		{
			if (!detail.DATFIN_ES.HasValue)
			{
				// Always valid
				return true;
			}
		}

		// Date doesn't match any validity period
		return false;
	}
}
