/*
 * Adds nothing to AbstractCustomDataInfo; it only gives the harvest follow-up data a type of its
 * own.
 */
using System.Text.Json.Serialization;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class HarvestFollowUpCustomDataInfo : AbstractCustomDataInfo
{
}
