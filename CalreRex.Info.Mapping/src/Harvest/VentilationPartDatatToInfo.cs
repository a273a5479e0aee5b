/*
 * Builds one VentilationPartInfo from a pbpvent row: the palette identification plus its
 * destination (recipient, rule, product, ranking, batch, crates and net weight).
 * WeighingVentilationDataToInfo calls it to fill either the sharecropper part or the lessor part.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;
using System;

namespace CalreRex.Info.Mapping.Harvest
{
    public class VentilationPartDatatToInfo : AbstractGenericMapper<pbpvent, WeighingVentilationInfo.VentilationPartInfo>
    {
        protected override WeighingVentilationInfo.VentilationPartInfo DoTransformation(pbpvent source, IMappingContext context)
        {
            // PDSNET_BP is converted to decimal for NetWeight.
            WeighingVentilationInfo.VentilationPartInfo dest = new WeighingVentilationInfo.VentilationPartInfo
            {
                Identifications = new WeighingVentilationInfo.VentilationIdentification
                {
                    PaletteNumber = source.NUMPAL_BP,
                },
                Destination = new WeighingVentilationInfo.VentilationDestinationInfo
                {
                    Recipient = source.DESTIN_XX,
                    CommitmentRule = source.CODRGL_RL,
                    Product = source.CODDEN_DM,
                    Ranking = source.CODAPP_AP,
                    Batch = source.LOTPES_BP,
                    CratesCount = source.NBRCAI_BP,
                    NetWeight = (decimal)source.PDSNET_BP
                }
            };

            // Original data is attached only when ORGBON_BP, the original bill number, is
            // non-empty. Otherwise the other ORG* columns are ignored and OriginalData stays
            // unset.
            if(!String.IsNullOrEmpty(source.ORGBON_BP))
            {
                dest.OriginalData = new WeighingVentilationInfo.VentilationOriginalData
                {
                    BillNumber = source.ORGBON_BP,
                    Center = source.ORGCNT_BP,
                    User = source.ORGUTI_BP,
                    WeighingMachine = source.ORGBSC_BP,
                    Counter = source.ORGNSA_BP,
                    Batch = source.ORGLOT_BP
                };
            }

            return dest;
        }
    }
}
