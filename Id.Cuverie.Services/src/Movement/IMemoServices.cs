/*
 * Declares a single operation that sends the memo described by a MemoModel.
 */
using System.Threading.Tasks;
using Id.Cuverie.Model.Movement;
using Id.Service.Base;

namespace Id.Cuverie.Services.Movement
{
    public interface IMemoServices : IService
    {
        Task SendMemo(MemoModel sentMemo);
    }
}
