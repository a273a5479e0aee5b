/*
 * Reads a pmcucrq criterion row into a new PaletteCriterionInfo, copying its identifier, palette
 * identifier, header identifier, criterion code and value unchanged.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class PaletteCriterionDataToInfo : AbstractGenericMapper<pmcucrq, PaletteCriterionInfo>
    {
        protected override PaletteCriterionInfo DoTransformation(pmcucrq source, IMappingContext context)
        {
            return new() 
            { 
                Identifier = source.IDTMCQ_MC, 
                PaletteIdentifier = source.IDTPAL_MP, 
                HeaderIdentifier = source.IDTMCE_ME, 
                Criterion = source.CODCRQ_CQ, 
                Value = source.VALEUR_MC 
            };
        }
    }
}
