using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Base;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Custom data of centers, read by index and code.
    /// </summary>
    public interface ICenterCustomDataServices : ICustomDataServices<CenterCustomDataInfo>
    {
    }
}
