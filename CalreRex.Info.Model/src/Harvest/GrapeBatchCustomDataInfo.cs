/*
 * Reuses AbstractCustomDataInfo unchanged under a grape batch type name, adding no members.
 */
using CalreRex.Info.Model.Base;

using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

public class GrapeBatchCustomDataInfo : AbstractCustomDataInfo
{
}
