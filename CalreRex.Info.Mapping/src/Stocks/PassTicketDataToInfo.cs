/*
 * Converts a pass ticket entity row (preplps) into a PassTicketInfo by copying each column into
 * its matching property in a single object initializer, without reading the mapping context.
 * PassTicketInfoToData maps in the other direction.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Stocks
{
    /// <summary>
    /// Represents a data to info agent
    /// </summary>
    public class PassTicketDataToInfo : AbstractGenericMapper<preplps, PassTicketInfo>
    {
        protected override PassTicketInfo DoTransformation(preplps source, IMappingContext context)
        {
            // The two quantity columns are converted from double to decimal. A NaN, an infinity or
            // a value outside the decimal range throws OverflowException while this initializer
            // runs.
            PassTicketInfo rslt = new()
            {
                Identifier = source.IDTRLE_RL,
                Company = source.CODSOC_SO,
                Deposit = source.CODCEN_CN,
                DocumentType = source.CODTYP_CS,
                DocumentNumber = source.NUMERO_RL,
                Date = MappingTools.ToDateTime(source.DATREP_RL),
                Harvester = source.CODTIE_TI,
                PhysicalArticle = source.ARTPHY_RL,
                PhysicalQuantity = (decimal)source.QTEPHY_RL,
                DutyArticle = source.ARTDRT_RL,
                DutyQuantity = (decimal)source.QTEDRT_RL,
                ExternalReference = source.REFEXT_RL,
                Observations = source.OBSERV_RL,
                AvoidDeduction = source.NPDEDR_RL,
                InvoiceIdentifier = source.IDTCAL_CE,
                GroupIdentifier = source.IDTGRP_RL,
            };

            return rslt;
        }
    }
}
