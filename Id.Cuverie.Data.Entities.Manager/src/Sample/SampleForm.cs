/*
 * Pairs one anaeche header with a list of anaechd rows. Both properties start null and must be set
 * before use.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Collections.Generic;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class SampleForm
    {
        public anaeche Header { get; set; } = null!;
        public IList<anaechd> Details { get; set; } = null!;
    }
}
