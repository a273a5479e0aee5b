/*
 * Holds one palette's expedition details for a notification message. Team, crate count, parcel and
 * custom fields are copied from the palette, and sender, vehicle, date and grape variety from its
 * first action.
 */
using System;
using CalreRex.Info.Model.HarvestFollowUp;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    internal class ExpeditionSummary
    {
        public string? HarvestTeam { get; set; }
        public int BoxCount { get; set; }
        public string? ParcelCode { get; set; }
        public string? Sender { get; set; }
        public string? VehicleCode { get; set; }
        public DateTime? ExpeditionDateTime { get; set; }
        public string? GrapeVariety { get; set; }
        public string? CustomData1 { get; set; }
        public string? CustomData2 { get; set; }
        public string? CustomData3 { get; set; }
        public string? CustomData4 { get; set; }
        public string? CustomData5 { get; set; }
        public bool Modified { get; internal set;}

        public ExpeditionSummary()
        {}

        /// <summary>
        /// Reads Actions[0], so the palette must carry at least one action; both summary builders
        /// check this before they construct a summary.
        /// </summary>
        public ExpeditionSummary(PaletteInfo palette)
        {
            HarvestTeam = palette.HarvestTeam;
            BoxCount = palette.CratesCount;
            ParcelCode = palette.ParcelCode;
            Sender = palette.Actions[0].User;
            VehicleCode = palette.Actions[0].Vehicle;
            ExpeditionDateTime = palette.Actions[0].ActionDateTime;
            GrapeVariety = palette.Actions[0].GrapeVariety;
            CustomData1 = palette.CustomData1;
            CustomData2 = palette.CustomData2;
            CustomData3 = palette.CustomData3;
            CustomData4 = palette.CustomData4;
            CustomData5 = palette.CustomData5;
            // The flag is computed here for each palette, then the summary builders raise it for
            // the whole batch when any other expedition in the batch is modified.
            Modified = PaletteHelper.IsPaletteModified(palette);
        }
    }
}
