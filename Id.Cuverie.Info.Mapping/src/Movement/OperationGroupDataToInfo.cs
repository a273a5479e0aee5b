/*
 * Maps an operation group row to an OperationGroupInfo in two steps. It first copies the fixed
 * columns and the register interface settings, then collects the group's member operations from
 * thirty numbered column pairs read by name through IntrospectionHelper. Slots with no operation
 * code are skipped, and a group with none at all gets a null list.
 */
using System.Collections.Generic;
using Id.Common.Introspection;
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;

namespace Id.Cuverie.Info.Mapping.Movement;

public class OperationGroupDataToInfo : AbstractGenericMapper<opegrp, OperationGroupInfo>
{
	protected override OperationGroupInfo DoTransformation(opegrp source, IMappingContext context)
	{
		// TypeInterface starts as a text column; ZeroLeadStringToNumeric<int> turns it into a
		// number, which is then cast to TypeInterfaceRegistre with no member check.
		OperationGroupInfo info = new OperationGroupInfo
		                          {
			                          Code = source.CODGRP_GO,
			                          Libelle = source.LIBGRP_GO,
			                          GenererSerie = MappingTools.StringToBool(source.GENSER_OP),
			                          Registres = new OperationInterfaceRegistre
			                                      {
				                                      TypeInterface = (TypeInterfaceRegistre)source.RCATYP_XX.ZeroLeadStringToNumeric<int>(),
				                                      CodeMouvement = source.RCADIV_XX,
				                                      GrandeFamille1 = source.RCAGF1_XX,
				                                      GrandeFamille2 = source.RCAGF2_XX,
				                                      GrandeFamille3 = source.RCAGF3_XX,
				                                      Parametre1 = source.RCAPA1_XX,
				                                      Parametre2 = source.RCAPA2_XX
			                                      },
			                          Observations = source.OBSERV_OG,
			                          DonneeActive = MappingTools.StringToBool(source.ACTIVE_XX),
			                          Ordre = source.ORDRES_XX
		                          };

		IntrospectionHelper rowIntrospection = IntrospectionHelper.GetIntrospectionHelper(typeof(opegrp));

		info.DefinitionOperations = new List<OperationGroupContentInfo>();

		for (int i = 1; i <= 30; i++)
		{
			// The two-digit format matches the column suffixes: i = 7 gives "07", so the loop
			// reads CODOPE_07 and OBLIGA_07.
			string numString = i.ToString("00");

			string operationCode = rowIntrospection.GetProperty(source, $"CODOPE_{numString}");

			// Entries keep slot order and gaps are dropped: if only slots 01 and 03 hold codes,
			// the list has two entries, 01 then 03.
			if (!string.IsNullOrEmpty(operationCode))
			{
				info.DefinitionOperations.Add(new OperationGroupContentInfo
				                              {
					                              Code = operationCode,
					                              Obligatoire = MappingTools.StringToBool(rowIntrospection.GetProperty(source, $"OBLIGA_{numString}"))
				                              });
			}
		}

		// An empty list is replaced by null, so callers must test DefinitionOperations for null
		// rather than for a zero count.
		if (info.DefinitionOperations.Count == 0)
		{
			info.DefinitionOperations = null;
		}

		return info;
	}
}
