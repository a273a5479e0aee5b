/*
 * Holds per-tank volumes that the handler's one-to-many and many-to-one splits read and change in
 * place while they build new detail lines.
 */
using Id.Cuverie.Data.Entities.Manager.MixingProjects;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Model.Movement.Winery.Tools;
using BriroDor.Base;
using Id.Service.Cache;

namespace Id.Cuverie.Info.Business.Movement.Mixing
{
    /// <summary>
    /// TankObject supplies VOLUME_CU. ReservedVolume is rewritten during the one-to-many split, and
    /// DestinationReservedVolume sets how much the many-to-one split moves.
    /// </summary>
    internal class MixingOriginTank
    {
        public string Tank { get; set; }

        public Data.Entities.Model.cuve? TankObject { get; set; }

        public decimal ReservedVolume { get; set; }

        public decimal TransferedVolume { get; set; }

        public decimal DestinationReservedVolume { get; set; }

        public decimal FinalVolume { get; set; }

    }
    internal class MixingDestinationTank
    {
        public string Tank { get; set; }

        public decimal ReservedVolume { get; set; }

        public decimal TransferedVolume { get; set; }

        public string Product { get; set; }

    }
}
