/*
 * Reads the lot-grouping options from stored parameters into read-only flags. Load must be awaited
 * before the properties are read; until then they keep their defaults (false, and null for
 * TownOrigin). The town and vintage flags depend on a gate parameter, while the other four flags
 * are each read from their own parameter.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Harvest.Batch
{
    public class BatchMajorDataSettings
    {
        private IDalApports dal;

        public BatchMajorDataSettings(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task  Load( )
        {
            IParameterManager parameterManager = BriroDor.Base.ManagerFactory.GetManager<IParameterManager>();
            TownOrigin = await parameterManager.ReadStringParameter(dal.Dal, "PESE_LOT_INICOM", "DRT");
            // The gate parameter defaults to true when unset. When it reads false, MajorTown and
            // MajorVintage are forced to false, whatever their own parameters hold.
            bool isTownParam =  await parameterManager.ReadBoolParameter(dal.Dal, "PESE_LOT_SAICOM", true);
            if (isTownParam)
            {
                MajorTown = await parameterManager.ReadBoolParameter(dal.Dal, "PESE_LOT_COMMAJ", false);
                MajorVintage = await parameterManager.ReadBoolParameter(dal.Dal, "PESE_LOT_CRUMAJ", false);
            }
            else
            {
                MajorTown = false;
                MajorVintage = false;
            }
            MajorGrapeVariety =  await parameterManager.ReadBoolParameter(dal.Dal, "PESE_LOT_CEPMAJ", false);
            MajorDeliveryType = await parameterManager.ReadBoolParameter(dal.Dal, "PESE_LOT_ARMAJ", false);
            MajorRecipient =  await parameterManager.ReadBoolParameter(dal.Dal, "PESE_LOT_DSMAJ", false);
            WithVintageGroup = await parameterManager.ReadBoolParameter(dal.Dal, "PESE_LOT_SAIRGC", false);
        }

        /// <summary>
        /// Holds whatever ReadStringParameter returns for its parameter, with "DRT" as the
        /// fallback.
        /// </summary>
        public object TownOrigin { get; private set; }
        public bool MajorTown { get; private set; }
        public bool MajorVintage { get; private set; }
        public bool MajorGrapeVariety { get; private set; }
        public bool MajorDeliveryType { get; private set; }
        public bool MajorRecipient { get; private set; }
        /// <summary>
        /// Unlike the other flags, this setter is internal, so other code in the same assembly can
        /// overwrite the value that Load read.
        /// </summary>
        public bool WithVintageGroup { get; internal set; }
    } 
}
