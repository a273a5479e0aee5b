/*
 * Narrows a palette query through the palettes' action rows in pmcuact. The creation filter and
 * the expedition filter each add one existence test on actions, so when both are given a palette
 * must pass both. An empty user or deposit string counts as no criterion, as does a null date.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public partial class PaletteManager
{
    /// <summary>
    /// Action types that count as a sending for the expedition filter.
    /// </summary>
    private static readonly string[] SendingActionTypes = ["END", "ENC", "DST"];

    /// <summary>
    /// Palettes that match the options and, when given, were created (action "CRE") or sent
    /// (actions "END", "ENC", "DST") by the user, on the day or between the dates and from and to
    /// the deposits of the filter.
    /// </summary>
    private IQueryable<pmcupal> CreateFindQuery(ILanteNiaDal dal, FindOptions? options, PalettesAdditionalFilter? filter)
    {
        var query = CreateObjectQuery(dal, options, true);
        var actions = ((IEfDal)dal).Context.Set<pmcuact>();

        // The pattern skips both a null filter and a null creation part.
        if (filter?.Creation is { } creation)
        {
            string? user = string.IsNullOrEmpty(creation.User) ? null : creation.User;
            // Truncating to the date and adding one day makes a half-open range: a creation date
            // of 14:30 matches any action from midnight up to, but not including, the next
            // midnight.
            DateTime? day = creation.CreationDate?.Date;
            DateTime? nextDay = day?.AddDays(1);
            query = query.Where(p => actions.Any(a => a.IDTPAL_MP == p.IDTPAL_MP && a.TYPACT_MA == "CRE"
                && (user == null || a.CODUTI_UT == user)
                && (day == null || (a.DATHEU_MA >= day && a.DATHEU_MA < nextDay))));
        }

        if (filter?.Expedition is { } expedition)
        {
            string? user = string.IsNullOrEmpty(expedition.User) ? null : expedition.User;
            // Both bounds are inclusive and compared with their time of day as given; a null tuple
            // or a null bound leaves that side open.
            DateTime? from = expedition.ExpeditionDates?.Item1;
            DateTime? to = expedition.ExpeditionDates?.Item2;
            string? start = string.IsNullOrEmpty(expedition.StartDeposit) ? null : expedition.StartDeposit;
            string? end = string.IsNullOrEmpty(expedition.EndDeposit) ? null : expedition.EndDeposit;
            // All criteria must hold on the same action row, so one sending must match the user,
            // the dates and both deposits together.
            query = query.Where(p => actions.Any(a => a.IDTPAL_MP == p.IDTPAL_MP && SendingActionTypes.Contains(a.TYPACT_MA)
                && (user == null || a.CODUTI_UT == user)
                && (from == null || a.DATHEU_MA >= from)
                && (to == null || a.DATHEU_MA <= to)
                && (start == null || a.CENDEP_MA == start)
                && (end == null || a.CENARR_MA == end)));
        }

        return query;
    }
}
