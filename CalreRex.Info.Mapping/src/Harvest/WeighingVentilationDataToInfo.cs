/*
 * Converts a pbpvent row into a WeighingVentilationInfo. It copies the line number and origin, and
 * parses TYPLIV_BP into HarvestKind. The row's TYPVTL_BP code then decides whether the part built
 * by VentilationPartDatatToInfo becomes the sharecropper part or the lessor part.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;
using System;

namespace CalreRex.Info.Mapping.Harvest
{
    public class WeighingVentilationDataToInfo : AbstractGenericMapper<pbpvent, WeighingVentilationInfo>
    {
        /// <summary>
        /// One part mapper is created per instance of this mapper and reused for every row that
        /// instance transforms.
        /// </summary>
        VentilationPartDatatToInfo partMapper = new VentilationPartDatatToInfo();
        protected override WeighingVentilationInfo DoTransformation(pbpvent source, IMappingContext context)
        {
            WeighingVentilationInfo dest = new WeighingVentilationInfo()
            {
                LineNumber = source.NUMLIG_BP,
                HarvestType = Id.Common.Tools.EnumHelper.ToEnum<WeighingVentilationInfo.HarvestKind>(source.TYPLIV_BP),
                Origin = new WeighingVentilationInfo.VentilationOriginInfo() 
                { 
                    Harvester = source.CODTIE_TI,
                    DutySurfaceIdentifier = source.IDENTP_SU
                }
            };

            // The comparison is ordinal and case-sensitive. "M" fills SharecropperPart, and any
            // other value fills LessorPart, so exactly one of the two is set. TYPVTL_BP must not
            // be null, since Equals is called on it.
            if(source.TYPVTL_BP.Equals("M"))
            {
                dest.SharecropperPart = partMapper.Transform(source);
            }
            else
            {
                dest.LessorPart = partMapper.Transform(source);
            }

            return dest;
        }
    }
}
