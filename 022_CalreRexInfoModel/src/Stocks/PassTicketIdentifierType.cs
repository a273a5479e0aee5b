namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Types d'identifications possibles pour un laissez-passer
    /// </summary>
    public enum PassTicketIdentifierType
    {
        /// <summary>
        /// Three ways of identifying a pass ticket; GroupId is the only one that
        /// StockIdentifierType lacks.
        /// </summary>
        Internal,
        External,
        GroupId
    }
}
