/*
 * Operation kinds numbered explicitly from 1 to 8, so the default value 0 names no member.
 */
namespace Id.Cuverie.Model.Movement
{
    public enum OperationType
    {
        WineryInput = 1,
        WineryOutput = 2,
        TankTransfer = 3,
        DryProductAddition = 4,
        LiquidProductAddition = 5,
        Bottling = 6,
        OnTank = 7,
        SiteTransfer = 8,
    }
}
