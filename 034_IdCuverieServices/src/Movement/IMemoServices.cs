using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.Movement;
using Id.Service.Base;
using Id.Cuverie.Info.Business.Movement;

namespace Id.Cuverie.Services.Movement
{
    public interface IMemoServices : IService
    {
        Task SendMemo(MemoModel sentMemo);
    }
}
