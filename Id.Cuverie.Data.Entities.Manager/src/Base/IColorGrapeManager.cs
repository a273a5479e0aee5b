namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the tabled rows of one table kind.
    /// </summary>
    public interface IColorGrapeManager : ITabledManager
    {
    }
}
