namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Types d'identifications possibles pour un laissez-passer
    /// </summary>
    public enum PassTicketIdentifierType
    {
        /// <summary>
        /// Three ways of identifying a pass ticket; Group is the only one that
        /// StockIdentifierType lacks.
        /// </summary>
        Internal,
        External,
        Group
    }
}
