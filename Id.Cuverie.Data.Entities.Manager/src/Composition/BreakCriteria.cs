/*
 * Fifteen break keys, numbered 0 to 14, passed as a list to the classic composition manager's
 * Aggregate call.
 */
namespace Id.Cuverie.Data.Entities.Manager.Composition
{
    public enum BreakCriteria
    {
        Product = 0,
        Press = 1,
        PressType = 2,
        Origin = 3,
        MasterFamily = 4,
        Family = 5,
        Region = 6,
        Vineyard = 7,
        Grape = 8,
        GrapeColor = 9,
        Splitting = 10,
        Year = 11,
        Choice = 12,
        Marc = 13,
        Claim = 14,
    }
}
