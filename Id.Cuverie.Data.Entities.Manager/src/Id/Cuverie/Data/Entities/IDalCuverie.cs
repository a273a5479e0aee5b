using BriroDor.Base;

namespace Id.Cuverie.Data.Entities
{
    /// <summary>
    /// Wrapper of the dal on the cuverie database (tanks, movements, samples, inventories...).
    /// </summary>
    public interface IDalCuverie : IDalWrapper
    {
    }
}
