/*
 * Declares plain delivery enums with no JSON converter attribute; only DeliveryLineType keeps
 * string codes, which sit in Description attributes.
 */
using System.Text.Json.Serialization;
using CalreRex.Info.Model.Harvest;
using Id.Common.Serialization;
using System.ComponentModel;

namespace CalreRex.Info.Model.Deliveries
{
    public enum DeliveryLineType
    {
        [Description("PES")]
        Weighed,
        [Description("REB")]
        Rebeche,
        [Description("HVE")]
        OutsideHarvest
    }

    public enum PropertyType
    {
        P,
        F,
        ME,
        MN,
        BN,
        MX,
        BX
    }

    /// <summary>
    /// The member names T and P are the same letters that Surfaces.SharingType uses as codes for
    /// Rate and Percent.
    /// </summary>
    public enum SharingType
    {
        T,
        P
    }

    public enum StockType
    {
        StockReserve,
        StockCaf,
        StockCoch
    }
}
