/*
 * Groups one mvtent header with its operations, presses and critrm criteria; no property has an
 * initializer, so each is null until assigned.
 */
using Id.Cuverie.Data.Entities.Model;
using System.Collections.Generic;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    public class MovementData
    {
        public Id.Cuverie.Data.Entities.Model.mvtent Header { get; set; }
        public IList<MovementOperationData> Operations { get; set; }
        public IList<MovementPressData> Presses { get; set; }
        public IList<Id.Cuverie.Data.Entities.Model.critrm> MarcCriteria { get; set; }
    }
}
