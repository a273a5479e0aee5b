namespace CalreRex.Info.Service.Impl.Entities
{
    /// <summary>
    /// Letters of the thirds' roles in the contracts (TYPTIE_TT).
    /// </summary>
    internal static class TiersLetters
    {
        public const string Pressoir = "P";
        public const string Recipient = "D";
        public const string Broker = "C";
    }
}
