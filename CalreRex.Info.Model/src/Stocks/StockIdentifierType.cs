namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Types d'identifications possibles pour un stock
    /// </summary>
    public enum StockIdentifierType 
    {
        /// <summary>
        /// Plain members with no codes.
        /// </summary>
        Current,
        External
    }
}
