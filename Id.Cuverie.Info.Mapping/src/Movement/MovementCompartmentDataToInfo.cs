/*
 * Copies one mvtcom composition row field by field into a MovementCompartmentInfo, with no
 * grouping or lookups.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using entities = Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Mapping.Movement
{
	/// <summary>Transforme une composition de mouvement en objets MovementCompartment.</summary>
	public class MovementCompartmentDataToInfo : AbstractGenericMapper<entities.mvtcom, MovementCompartmentInfo>
	{
        protected override MovementCompartmentInfo DoTransformation(mvtcom source, IMappingContext context)
        {
            // String columns are copied as they are, without the MappingTools.HandleString step
            // that the inventory mappers use. Only Kilos and Volume are converted, by explicit
            // casts to decimal.
            return new MovementCompartmentInfo
            {
                MovementNumber = source.NUMMVT_MV,
                OperationNumber = source.NUMOPE_MO,
                PressGrouping = source.NUMGRP_MP,
                Third = source.CODTIE_TI,
                Vineyard = source.CODCRU_CR,
                GrapeVariety = source.CODCEP_CE,
                FractionType = source.CODTFR_FT,
                Appellation = source.CODAPP_AP,
                Origin = source.CODORI_OG,
                ProductYear = source.ANNEEP_MC,
                MarcNumber = source.NOMARC_MC,
                Observations = source.TYPMAR_PL,
                ParcelNumber = source.PARCEL_MC,
                BatchNumber = source.NUMLOT_MC,
                Company = source.CODSOC_SO,
                Kilos = (decimal)source.NBKILO_XX,
                Volume = (decimal)source.VOLUME_MC
            };
        }
    }
}
