/*
 * Builds fermentation batch numbers from a monitoring post and declares holders that group a batch
 * with its samples, their analysis lines and sites. A batch number is a two-letter prefix chosen
 * from the fermentation type, followed by the monitoring date.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Laboratory.Fermentation;
using Id.Cuverie.Model.Parameter;
using BriroDor.Base;
using Id.Service.Fusion.Analyze;
using System;
using System.Collections.Generic;

namespace Id.Cuverie.Info.Business.Laboratory.Fermentation
{
	internal static class DataHelper
	{

		/// <summary>
		/// For example, an alcoholic monitoring gives "FA" followed by the eight-digit date, such
		/// as FAyyyyMMdd.
		/// </summary>
		internal static string GetBatchNumber(FermentationMonitoringPostInfo model)
		{
			string date = model.MonitoringDate.ToString("yyyyMMdd");
			return GetBatchType(model.FermentationType) + date;
		}

		internal static string GetBatchType(FermentationMonitoringType FermentationType)
		{
			string type;
			switch (FermentationType)
			{
				case FermentationMonitoringType.Alcoholic:
					type = "FA";
					break;
				case FermentationMonitoringType.Malolactic:
					type = "FM";
					break;
				// Any other type throws, so GetBatchNumber also fails for it.
				default:
					throw new NotImplementedException();
			}
			return type;
		}

	}

	internal class DataModel
	{
		public anaelot? Batch { get; set; }
		public IList<SampleData>? Samples { get; set; }
		public IList<anlosit>? Sites { get; set; }
	}

	public class SampleData
	{
		public anaeche? Header { get; set; }
		public IList<anaechd>? Analysis { get; set; }
	}

}
