/*
 * Converts a pcttent contract row into a ContractInfo, copying its year, number, index, third and
 * company keys, start and end values, surface, signature date and classification codes.
 */
using System;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Facturation
{
    /// <summary>
    /// Holds no fields, so one instance can map any number of rows.
    /// </summary>
    public class ContractDataToInfo : AbstractGenericMapper<pcttent, ContractInfo>
    {
        protected override ContractInfo DoTransformation(pcttent source, IMappingContext context)
        {
            // NUMENR_XX and DURCTT_TT are the only explicitly cast columns, to long and int. Every
            // other column, including ANNDEB_TT and ANNFIN_TT as StartDate and EndDate, is
            // assigned as is.
            return new ContractInfo
            {
                Year = source.ANNEEV_XX,
                ContractNumber = source.NUMCTT_TT,
                Third = source.CODTIE_TI,
                Company = source.CODSOC_SO,
                ContractIndex = source.INDCTT_TT,
                Label = source.LIBCTT_TT,
                ContractIdenfier = (long)source.NUMENR_XX,
                StartDate = source.ANNDEB_TT,
                EndDate = source.ANNFIN_TT,
                Duration = (int)source.DURCTT_TT,
                Kind = source.GENLIG_XX,
                Type = source.TTIFAC_TT,
                Recipient = source.DESTIN_XX,
                EngagedSurface = source.SURFEN_TT,
                SignatureDate = source.DATSIG_TT,
                CivcReference = source.TTCIVC_TT,
                IsPermanent = source.TYPCDI_TT,
                Nature = source.CODNAC_NC,
                Responsible = source.CODRSP_RP

            };
        }
    }
}
