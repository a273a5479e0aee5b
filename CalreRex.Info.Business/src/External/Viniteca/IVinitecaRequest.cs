/*
 * Request contract carrying context entity names and a campaign, both settable.
 */
using System.Collections.Generic;

namespace CalreRex.Info.Business.External.Viniteca
{
    public interface IVinitecaRequest
    {
        public IEnumerable<string> ContextEntities { get; set; }

        public string Campaign { get; set; }
    }
}
