using System;

namespace CalreRex.Info.Business.Entities
{
    /// <summary>
    /// Which parts of a referencing entity shall load  
    /// </summary>
    [Flags]
    public enum ThirdDetails
    {
        /// <summary>
        /// This is a flags enum, so values combine with |. For example, Addresses | Contacts gives
        /// 0x03, and None loads neither part.
        /// </summary>
        None = 0,
        Addresses = 0x01,
        Contacts = 0x02,
    }
}
