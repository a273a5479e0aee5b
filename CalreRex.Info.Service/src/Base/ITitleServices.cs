using CalreRex.Info.Model.Base;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Titles (civilités) reference table.
    /// </summary>
    public interface ITitleServices : IGenericTableServices<TitleInfo>
    {
    }
}
