using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities;

namespace CalreRex.Info.Business.Parameters
{
    /// <summary>Allows a database entity to be written in a parameters cache</summary>
    public interface ILoadableParameters
    {
        /// <summary>Loads entity parameters from database</summary>
        public Task LoadParameters(IDalApports dal);
    }
}
