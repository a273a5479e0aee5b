/*
 * Mapping context that gives mapping code the dal through IMappingContext; the dal can also be
 * replaced after construction.
 */
using Id.Common.Mapping;
using BriroDor.Base;

namespace BriroDor.Mapping
{
    public class DalMappingContext : IMappingContext
    {
        /// <summary>
        /// ILanteNiaDal
        /// </summary>
        public ILanteNiaDal Dal { get; set; }

        public DalMappingContext(ILanteNiaDal dal)
        {
            this.Dal = dal;
        }
    }
}
