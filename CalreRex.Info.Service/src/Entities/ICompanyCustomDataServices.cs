using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Base;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Custom data of companies, read by index and code.
    /// </summary>
    public interface ICompanyCustomDataServices : ICustomDataServices<CompanyCustomDataInfo>
    {
    }
}
