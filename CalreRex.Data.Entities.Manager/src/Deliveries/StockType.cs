/*
 * Gives each stock kind a fixed integer value from 0 to 5.
 */
namespace CalreRex.Data.Entities.Manager.Deliveries
{
    public enum StockType
    {
        StockReserve = 0,
        StockCaf = 1,
        StockCoch = 2,
        Delivery = 3,
        Exchange = 4,
        Reimbursement = 5
    }
}
