/*
 * Defines the coded enums for third parties, cooperatives, commitments, dock lines, VAT, palette
 * scanning and presses. Each one carries EnumMember codes and names StringEnumConverter for JSON.
 * Most include a None member whose code is the empty string.
 */
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Id.Common.Serialization;


namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Types de coopératives
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<CollectiveType>))]
    public enum CollectiveType
    {
        /// <summary>
        /// None is value 0, so an unset field equals None and carries the empty code.
        /// </summary>
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "I")]
        Caf,
        [EnumMember(Value = "C")]
        Coch,
        [EnumMember(Value = "S")]
        Sica
    }

    [JsonConverter (typeof(StringEnumConverter<CommitmentType>))]
    public enum CommitmentType
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "C")]
        Kept,
        [EnumMember(Value = "V")]
        Sold,
        [EnumMember(Value = "D")]
        Distillery
    }

    /// <summary>
    /// Codes are T, L and A; L and A are the same codes that BatchType uses for StandardBatch and
    /// WaitingBatch.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<DockLineType>))]
    public enum DockLineType
    {
        [EnumMember(Value = "T")]
        AllBatches,
        [EnumMember(Value = "L")]
        Standard,
        [EnumMember(Value = "A")]
        Waiting
    }

    /// <summary>
    /// Covers the same four roles as ThirdType but uses one-letter codes and adds None. None is
    /// declared last, so its value is 4 and default(ShortThirdType) is Harvester, not None.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<ShortThirdType>))]
    public enum ShortThirdType
    {
        [EnumMember(Value = "L")]
        Harvester,
        [EnumMember(Value = "P")]
        Press,
        [EnumMember(Value = "C")]
        Broker,
        [EnumMember(Value = "D")]
        Recipient,
        [EnumMember(Value = "")]
        None
    }

    /// <summary>
    /// The three-letter counterpart of ShortThirdType, with no None member. Both list the roles in
    /// the same order, so Harvester through Recipient have the values 0 to 3 in both enums.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<ThirdType>))]
    public enum ThirdType
    {
        [EnumMember(Value = "LIV")]
        Harvester,
        [EnumMember(Value = "PRE")]
        Press,
        [EnumMember(Value = "COU")]
        Broker,
        [EnumMember(Value = "DST")]
        Recipient
    }

    [JsonConverter(typeof(StringEnumConverter<VatMode>))]
    public enum VatMode
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "D")]
        Debit,
        [EnumMember(Value = "E")]
        Encasement
    }

    /// <summary>
    /// Only None has the empty code; the three scan modes use CAM, LCT and LCO, and LCT and LCO
    /// differ by a single letter.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<PaletteScanMode>))]
    public enum PaletteScanMode
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "CAM")]
        Camera,  
        [EnumMember(Value = "LCT")]
        BarcodeReader,
        [EnumMember(Value = "LCO")]
        BarcodeReaderComPort
    }

    [JsonConverter(typeof(StringEnumConverter<PressCategory>))]
    public enum PressCategory
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "I")]
        Independent,
        [EnumMember(Value = "C")]
        Cooperative
    }

    [JsonConverter(typeof(StringEnumConverter<PressType>))]
    public enum PressType
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "M")]
        House,
        [EnumMember(Value = "A")]
        Purchase
    }
}
