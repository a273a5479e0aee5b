/*
 * Carries a year and a list of palette identifiers as one notification; the parameterless
 * constructor leaves both null.
 */
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications
{
    public class PaletteSentNotification : INotification
    {
	public string Year { get; set; }

	public IList<string> PalettesIdentifiers { get; set; }

	public PaletteSentNotification()
	{
	}

	public PaletteSentNotification(string year, IList<string> ids)
	{
	    Year = year;
	    PalettesIdentifiers = ids;
	}
    }
}
