/*
 * Hands out sequential numbers from general counter rows keyed by a kind and up to four codes.
 * NextId reads the matching row with Lock(), creates it at zero if absent, increments it and saves
 * it. The typed helpers call NextId with the year and center as the first two codes and format the
 * value as a batch, weighing bill or weighing input number.
 */
using System;
using System.Threading.Tasks;

using BriroDor.Base;
using Id.Common.Mapping;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Info.Model.Harvest;

namespace CalreRex.Info.Business.Counter
{
	public class CounterProvider
	{
		private ILanteNiaDal dal;

		public CounterProvider(ILanteNiaDal dal)
		{ 
			this.dal = dal; 
		}

		public async Task<double> NextId(string kind, string param1 = null, string param2 = null, string param3 = null, string param4 = null)
		{
			var manager = ManagerFactory.GetManager<IGeneralCounterManager>();
			string[] paramValues = { MappingTools.HandleString(param1), MappingTools.HandleString(param2), MappingTools.HandleString(param3), MappingTools.HandleString(param4) };

			// The four codes come from paramValues, so the row looked up here and the row created
			// below have the same key.
			var counterQuery = manager.GetByCode(dal, new GeneralCounterPk { Kind = kind, Code1 = paramValues[0], Code2 = paramValues[1], Code3 = paramValues[2], Code4 = paramValues[3] }).Lock();
			pcpteur counter = await counterQuery.GetObjectAsync();

			// Je créé le compteur si il n'existe pas
			if (counter == null)
			{
				// A missing counter is created at 0 and then goes through the same increment, so
				// the first value returned for a new key is 1.
				counter = new pcpteur
				{
					TYPCPT_CP = kind,
					CODCP1_CP = paramValues[0],
					CODCP2_CP = paramValues[1],
					CODCP3_CP = paramValues[2],
					CODCP4_CP = paramValues[3],
					VALEUR_CP = 0
				};

				await manager.CreateAsync(dal, counter);
			}

			counter.VALEUR_CP++;
			await manager.UpdateAsync(dal, counter);

			return counter.VALEUR_CP;
		}

		public async Task<string> NextGrapeBatchId(BatchType type, string year, string center)
		{
			string kind;
			string typeLetter;
			switch (type)
			{
				case (BatchType.StandardBatch):
					typeLetter = "L";
					kind = CounterKind.StandardGrapeBatch;
					break;

				case (BatchType.WaitingBatch):
					typeLetter = "A";
					kind = CounterKind.WaitingGrapeBatch;
					break;

				default:
					// Any other BatchType throws before a counter is read or incremented.
					throw new NotImplementedException();
			}

			var counter = (int) (await NextId(kind, param1: year, param2: center));
			// The number is the type letter plus the value padded to four digits, e.g. a standard
			// batch at 7 gives L0007; PadLeft never truncates, so 12345 gives L12345.
			return typeLetter + counter.ToString().PadLeft(4, '0');
		}

		public async Task<string> NextWeighingBill(string year, string center)
		{
			int value = (int) (await NextId(CounterKind.WeighingBill, param1: year, param2: center));
			// Five digits, e.g. 42 gives B00042.
			return "B" + value.ToString("00000");
		}

		internal async Task<string> NextWeighingInput(string year, string center)
		{
			int counter = (int) (await NextId(CounterKind.WeighingInputNumber, param1: year, param2: center));
			// Eight digits, e.g. 42 gives 00000042.
			return counter.ToString("00000000");
		}

	}
}
