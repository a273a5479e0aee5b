/*
 * Converts Marc quality-criterion rows (critrm) to info objects and back, and maps splitting
 * (fraction) and split-type (fractyp) rows to info objects. In the info-to-data direction, an
 * update context makes the mapper write into an existing entity; otherwise it writes into a new
 * one. Splitting rows hold up to ten type/volume pairs in numbered columns, which are read by name
 * through an introspection helper and collected into a list. Flag columns become booleans through
 * MappingTools.StringToBool.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Marc;

namespace Id.Cuverie.Info.Mapping.Marc
{
	public class MarcQualityCriteriaDataToInfo : AbstractGenericMapper<critrm, MarcQualityCriteriaInfo>
	{
		protected override MarcQualityCriteriaInfo DoTransformation(critrm source, IMappingContext context)
		{
			return new MarcQualityCriteriaInfo()
			{
				Year = source.ANNEEV_PL,
				Criterion = source.CCRITR_QC,
				Third = source.CODTIE_TI,
				Value = source.VCRITR_QC,
				Marc = source.NOMARC_MC
			};
		}
	}

	public class MarcQualityCriteriaInfoToData : AbstractGenericMapper<MarcQualityCriteriaInfo, critrm>
	{
		protected override critrm DoTransformation(MarcQualityCriteriaInfo source, IMappingContext context)
		{
			critrm data = null;
			// With an UpdateMappingContext the given entity is overwritten in place, so every
			// column set below takes the info's value, including the year, third and marc number
			// columns.
			if (context != null && context is UpdateMappingContext<critrm> updcontext)
			{
				data = updcontext.Data;
			}
			else
			{
				data = new critrm();
			}

			data.ANNEEV_PL = source.Year;
			data.CCRITR_QC = source.Criterion;
			data.CODTIE_TI = source.Third;
			data.NOMARC_MC = source.Marc;
			data.VCRITR_QC = source.Value;

			return data;
		}
	}

	public class SplittingDataToInfo : AbstractGenericMapper<fraction, SplittingInfo>
	{
		protected override SplittingInfo DoTransformation(fraction source, IMappingContext context)
		{
			SplittingInfo info = new SplittingInfo()
			{
				Code = source.CODFRA_FR,
				Libelle = source.LIBFRA_FR,
				PoidsMarc = source.POIDSM_FR,
				DonneeActive = MappingTools.StringToBool(source.ACTIVE_XX)
			};
			Id.Common.Introspection.IntrospectionHelper helper = Id.Common.Introspection.IntrospectionHelper.GetIntrospectionHelper(typeof(fraction));
			info.CompositionTypesFractionnement =  new System.Collections.Generic.List<SplitTypeContentInfo>();
			// Columns are suffixed 01 through 10, so i = 3 reads CODTFR_03 and VOLUME_03; a slot
			// counts only when its type code is non-empty.
			for (int i = 1; i <= 10; i++)
			{
				string IX = i.ToString("00");
				string type = helper.GetProperty(source, "CODTFR_" + IX);
				if (!string.IsNullOrEmpty(type))
				{
					info.CompositionTypesFractionnement.Add(new SplitTypeContentInfo()
					{
						SplitType = type,
						Volume = (double)helper.Get(source, "VOLUME_" + IX)
					});
				}
			}
			// When no slot is filled, the list is set to null rather than left empty.
			if (info.CompositionTypesFractionnement.Count == 0)
			{
				info.CompositionTypesFractionnement = null;
			}

			return info;
		}
	}

	public class SplitTypeDataToInfo : AbstractGenericMapper<fractyp, SplitTypeInfo>
	{
		protected override SplitTypeInfo DoTransformation(fractyp source, IMappingContext context)
		{
			return new SplitTypeInfo()
			{
				Code = source.CODTFR_FT,
				Libelle = source.LIBTFR_FT,
				RegroupementCiterne = source.REGTFR_FT,
				GererRevendication = MappingTools.StringToBool(source.REVCHG_FT),
				InitialiserFamilleCru = MappingTools.StringToBool(source.INIFCR_FT),
				DonneeActive = MappingTools.StringToBool(source.ACTIVE_XX),
				Ordre = source.ORDRES_XX
			};
		}
	}
}
