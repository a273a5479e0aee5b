/*
 * Writes a PassTicketInfo into a preplps entity: the existing row carried by an
 * UpdateMappingContext<preplps>, or otherwise a new one. The identifier, company, document type
 * and number columns are set only on a new entity, so an update keeps their stored values even
 * when the info differs. Every other column is overwritten from the info. No trace column is
 * written here.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Stocks
{
    public class PassTicketInfoToData : AbstractGenericMapper<PassTicketInfo, preplps>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override preplps DoTransformation(PassTicketInfo source, IMappingContext context)
        {
            preplps rslt = null;

            // A context of any other type, or a null context, fails this type test and takes the
            // creation branch.
            if (context is UpdateMappingContext<preplps>)
            {
                rslt = (context as UpdateMappingContext<preplps>).Data;
            }
            else
            {
                rslt = new preplps
                {
                    IDTRLE_RL = source.Identifier,
                    CODSOC_SO = source.Company,
                    CODTYP_CS = source.DocumentType,
                    NUMERO_RL = source.DocumentNumber,
                };
            }

            rslt.CODCEN_CN = source.Deposit.HandleString();
            rslt.DATREP_RL = MappingTools.ToDateOnly(source.Date);
            rslt.CODTIE_TI = source.Harvester.HandleString();
            rslt.ARTPHY_RL = source.PhysicalArticle.HandleString();
            // Converting decimal to double can round. Digits beyond double precision, about 15 to
            // 17 significant digits, are not kept.
            rslt.QTEPHY_RL = (double)source.PhysicalQuantity;
            rslt.ARTDRT_RL = source.DutyArticle.HandleString();
            rslt.QTEDRT_RL = (double)source.DutyQuantity;
            rslt.REFEXT_RL = source.ExternalReference.HandleString();
            rslt.OBSERV_RL = source.Observations.HandleString();
            rslt.NPDEDR_RL = source.AvoidDeduction;
            rslt.IDTCAL_CE = source.InvoiceIdentifier.HandleString();
            rslt.IDTGRP_RL = source.GroupIdentifier.HandleString();

            return rslt;
        }

        #endregion
    }
}
