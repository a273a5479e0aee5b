/*
 * Writes a RankingInfo into an appellation entity, reusing the entity from an UpdateMappingContext
 * or creating a new one. The label, short label, classifying, classifying type and grouping text
 * pass through MappingTools.HandleString.
 */
using CalreRex.Common.Tools.Common;
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations des appellations.
  /// </summary>
  public class RankingInfoToData : Id.Common.Mapping.AbstractGenericMapper<RankingInfo, EntityTypes.pappell>
  {
    protected override EntityTypes.pappell DoTransformation(RankingInfo source, Id.Common.Mapping.IMappingContext context)
    {
      EntityTypes.pappell result = null;
      // The code and creation trace are set only when the entity is created, so updates keep the
      // stored code and the original creation trace.
      if (context is UpdateMappingContext<EntityTypes.pappell> updateContext)
      {
        result = updateContext.Data;
      }
      else
      {
        result = new EntityTypes.pappell();
        result.CODAPP_AP = source.Code;
        result.QCREAT_XX = Utils.GetTrace();
      }

      result.LIBAPP_AP = MappingTools.HandleString(source.Label);
      result.LIBRED_AP = MappingTools.HandleString(source.ShortLabel);
      result.CLASSM_AP = MappingTools.HandleString(source.Classifying);
      result.TYPAPP_AP = MappingTools.HandleString(source.ClassifyingType);
      result.DEPASS_AP = source.Exceeding;
      result.REGAPP_AP = MappingTools.HandleString(source.RankingGrouping);
      result.ACTIVE_XX = source.ActiveData;
      result.ORDRES_XX = source.Order;
      // The modification trace comes from Utils.GetTrace on every call, and the info's trace
      // properties are not read.
      result.QMODIF_XX = Utils.GetTrace();

      return result;
    }
  }
}
