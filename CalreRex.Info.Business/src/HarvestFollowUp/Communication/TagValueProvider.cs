/*
 * Supplies the values of named tags for an ExpeditionSummary. Code tags return the summary's
 * fields directly. Label tags resolve the code through a per-entity data cache built in the
 * constructor. The user cache reads through a separate base DAL wrapper obtained for the same
 * tenant. Every lookup that finds no record yields an empty string instead of null.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Data;
using Id.Common.Text.Fusion;
using Id.Common.Tools;
using BriroDor.Base;
using System;
using static BriroDor.Base.ManagerFactory;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
	internal class TagValueProvider : AbstractTagValueProvider<ExpeditionSummary>
	{
		private ICache<IPrimaryKey<Data.Entities.Model.pequipe>, Data.Entities.Model.pequipe> harvestTeamCache;
		private ICache<IPrimaryKey<Data.Entities.Model.pcepage>, Data.Entities.Model.pcepage> grapeVarietyCache;
		private ICache<IPrimaryKey<Data.Entities.Model.pvehicu>, Data.Entities.Model.pvehicu> vehicleCache;
		private ICache<IPrimaryKey<Data.Base.Model.butilis>, Data.Base.Model.butilis> userCache;

		public TagValueProvider(IDalApports dal)
		{
			harvestTeamCache = CreateDataCache<Data.Entities.Model.pequipe, IHarvestTeamManager>(dal.Dal);
			grapeVarietyCache = CreateDataCache<Data.Entities.Model.pcepage, IGrapeVarietyManager>(dal.Dal);
			vehicleCache = CreateDataCache<Data.Entities.Model.pvehicu, IVehicleManager>(dal.Dal);
			// User records are read through the "DalBaseWrapper" wrapper for dal.Tenant instead of
			// through dal.Dal.
			var dalBase = GetDalWrapper<Data.Base.IDalBase>("DalBaseWrapper", dal.Tenant);
			userCache = CreateDataCache<Data.Base.Model.butilis, Data.Base.Manager.IUserManager>(dalBase.Dal);
		}

		protected override void InitializeTags()
		{
			AddTag("CODEQU_EQ", async x => x.HarvestTeam);
			AddTag("LIBEQU_EQ", async x => (await harvestTeamCache.Get(new HarvestTeamPk() { Code = x.HarvestTeam }))?.LIBEQU_EQ ?? string.Empty);
			AddTag("NBRCAI_MP", async x => x.BoxCount.ToString());
			AddTag("CODCEP_CE", async x => x.GrapeVariety);
			AddTag("LIBCEP_CE", async x => (await grapeVarietyCache.Get(new GrapeVarietyPk() { Code = x.GrapeVariety }))?.LIBCEP_CE ?? string.Empty);
			AddTag("PART01_MP", async x => x.CustomData1);
			AddTag("PART02_MP", async x => x.CustomData2);
			AddTag("PART03_MP", async x => x.CustomData3);
			AddTag("PART04_MP", async x => x.CustomData4);
			AddTag("PART05_MP", async x => x.CustomData5);
			AddTag("CODVEH_VH", async x => x.VehicleCode);
			AddTag("LIBVEH_VH", async x => (await vehicleCache.Get(new VehiclePk() { Code = x.VehicleCode }))?.LIBVEH_VH ?? string.Empty);
			// Both vehicle tags look up the same VehiclePk built from VehicleCode. One reads
			// LIBVEH_VH and the other reads IMMATR_VH.
			AddTag("IMMATR_VH", async x => (await vehicleCache.Get(new VehiclePk() { Code = x.VehicleCode }))?.IMMATR_VH ?? string.Empty);
			// A null ExpeditionDateTime gives empty strings for both the date and the time tags.
			// Otherwise the date renders as day/month/four-digit year. The time renders as H:mm
			// with no leading zero on the hour, for example 9:05 rather than 09:05. The / and :
			// are replaced by the current culture's separators.
			AddTag("DATEXP_XX", async x => x.ExpeditionDateTime?.ToString("dd/MM/yyyy") ?? string.Empty);
			AddTag("HEUEXP_XX", async x => x.ExpeditionDateTime?.ToString("H:mm") ?? string.Empty);
			AddTag("CODUTI_UT", async x => x.Sender);
			AddTag("NOMUTI_UT", async x => (await userCache.Get(new Data.Base.Manager.UserPk() { Code = x.Sender }))?.NOMUTI_UT ?? string.Empty);
			AddTag("NPARCL_MP", async x => x.ParcelCode);
		}
	}
}
