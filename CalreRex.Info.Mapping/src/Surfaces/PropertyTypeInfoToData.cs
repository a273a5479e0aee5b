/*
 * Writes a PropertyTypeInfo into a pfairev row: the entity from an UpdateMappingContext<pfairev>
 * when one is given, otherwise a new row stamped with a creation trace. All mapped fields, the
 * code included, are then overwritten from the info, and a fresh modification trace is set.
 */
using System;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Surfaces;
using CalreRex.Common.Tools.Common;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Surfaces
{
    public class PropertyTypeInfoToData : AbstractGenericMapper<PropertyTypeInfo, pfairev>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override pfairev DoTransformation(PropertyTypeInfo source, Id.Common.Mapping.IMappingContext context)
        {
            pfairev rslt = null;

            if (context != null)
            {
                UpdateMappingContext<pfairev> uContext = context as UpdateMappingContext<pfairev>;

                if (uContext != null)
                {
                    rslt = uContext.Data;
                }
            }

            // This branch runs for a null context, a context of another type, or an update context
            // whose Data is null.
            if (rslt == null)
            {
                rslt = new pfairev();
                rslt.CODFVA_FV = source.Code;
                rslt.QCREAT_XX = Utils.GetTrace();
            }

            // The code is written on the update path too, so an existing row takes the info's code
            // rather than keeping its stored one.
            rslt.CODFVA_FV = source.Code;
            rslt.ACTIVE_XX = source.ActiveData;
            rslt.CALCRG_FV = source.GroupingCalculation;
            rslt.CDROIT_FV = source.RightsCode;
            rslt.CPARTG_FV = source.ShareCode;
            rslt.EXPMET_FV = source.TenantFarmer;
            rslt.LIBFVA_FV = source.Label;
            rslt.LIBRED_FV = source.ShortLabel;
            rslt.ORDRES_XX = source.Order;
            rslt.SAIEXT_FV = source.ExternalSurfaceInput;
            rslt.SAITIE_FV = source.ThirdInput;
            rslt.TYPFVA_FV = EnumHelper.Description(source.Type);
            // ShareType is stored by its numeric value, the counterpart of the enum cast in
            // PropertyTypeDataToInfo. The value must fit a byte, 0 to 255.
            rslt.TYPPTG_FV = (byte)source.ShareType;
            rslt.QMODIF_XX = Utils.GetTrace();

            return rslt;
        }

        #endregion
    }
}
