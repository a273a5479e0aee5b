/*
 * Turns a ptiersp third record into a BrokerInfo by copying its identity, contact and code columns
 * one to one, and builds one AddressInfo from the same address and phone columns. The flat
 * PostalCode, Town, Phone and Email fields and the nested address therefore carry the same values,
 * while Fax and Cellphone are read from TELECO_XX and TELPOR_XX.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Mapper of <see cref="BrokerInfo"/>
    /// </summary>
    public class BrokerDataToInfo : AbstractGenericMapper<ptiersp, BrokerInfo>
    {
        /// <summary>
        /// DO mapping
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="context">Mapping context</param>
        /// <returns>Mapped object</returns>
        protected override BrokerInfo DoTransformation(ptiersp source, IMappingContext context)
        {
            // Only one address is built from the record; there is no separate billing source, so
            // the same columns fill both addresses below.
            AddressInfo address = new() {
                Line1 = source.ADRES1_XX,
                Line2 = source.ADRES2_XX,
                Line3 = source.ADRES3_XX,
                PostalCode = source.CODPOS_XX,
                Town = source.NVILLE_XX,
                Email = source.EMAIL1_XX,
                Phone1 = source.TELEP1_XX,
                Phone2 = source.TELEP2_XX,
                Cellphone1 = source.TELPOR_XX
            };
            // HomeAddress and BillingAddress receive the same AddressInfo reference, so a change
            // made through one is seen through the other.
            return new()
            {
                EntityCode = source.CODTIE_TI,
                Label = source.NOMTIE_TI,
                ShortLabel = source.NOMRED_TI,
                PostalCode = source.CODPOS_XX,
                Town = source.NVILLE_XX,
                Title = source.CIVILE_XX,
                DateOfBirth = source.DATNAI_TI,
                Phone1 = source.TELEP1_XX,
                Phone2 = source.TELEP2_XX,
                Email = source.EMAIL1_XX,
                Fax = source.TELECO_XX,
                Cellphone = source.TELPOR_XX,
                Siret = source.NSIRET_XX,
                Vat = source.NUMTVA_XX,
                SolrinexCode = source.GRTCOD_XX,
                ExternalCode = source.EXTCOD_XX,
                GfaCode = source.GFACOD_XX,
                HomeAddress = address,
                BillingAddress = address
            };
        }
    }
}
