/*
 * Defines message level (STD, IMP, URG) and message type (UNI, PRM), with each code held in a
 * Description attribute.
 */
using System.ComponentModel;

namespace CalreRex.Info.Model.Messaging
{
    public enum MessageLevel
    {
        [Description("STD")]
        Standard,
        [Description("IMP")]
        Important,
        [Description("URG")]
        Urgent,
    }

    public enum MessageType
    {
        [Description("UNI")]
        OneShot,
        [Description("PRM")]
        Permanent,
    }
}
