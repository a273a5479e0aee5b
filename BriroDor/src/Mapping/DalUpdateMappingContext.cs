/*
 * Extends the dal mapping context with a settable Data value of type T.
 */
using Id.Common.Mapping;
using BriroDor.Base;

namespace BriroDor.Mapping
{
    public class DalUpdateMappingContext<T> : DalMappingContext
    {
        public T Data { get; set; }

        public DalUpdateMappingContext(ILanteNiaDal dal, T data) : base(dal)
        {
            this.Data = data;
        }
    }
}
