/*
 * Copies a pfairev property type row into a new PropertyTypeInfo field by field. The mapping
 * context is not read.
 */
using System;
using Id.Common.Mapping;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Surfaces;
using CalreRex.Common.Tools.Common;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Surfaces
{
    public class PropertyTypeDataToInfo : AbstractGenericMapper<pfairev, PropertyTypeInfo>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override PropertyTypeInfo DoTransformation(pfairev source, Id.Common.Mapping.IMappingContext context)
        {
            PropertyTypeInfo rslt = new PropertyTypeInfo();

            rslt.Code = source.CODFVA_FV;
            rslt.ActiveData = source.ACTIVE_XX;
            rslt.GroupingCalculation = source.CALCRG_FV;
            rslt.RightsCode = source.CDROIT_FV;
            rslt.ShareCode = source.CPARTG_FV;
            rslt.TenantFarmer = source.EXPMET_FV;
            rslt.Label = source.LIBFVA_FV;
            rslt.ShortLabel = source.LIBRED_FV;
            rslt.Order = source.ORDRES_XX;
            rslt.ExternalSurfaceInput = source.SAIEXT_FV;
            rslt.ThirdInput = source.SAITIE_FV;
            // Type is stored as text and parsed into PropertyKind by EnumHelper.ToEnum.
            // PropertyTypeInfoToData writes it back with EnumHelper.Description.
            rslt.Type = EnumHelper.ToEnum<PropertyTypeInfo.PropertyKind>(source.TYPFVA_FV);
            // ShareType is a plain numeric enum cast. Such a cast accepts any stored value, so a
            // number with no matching PropertyShareType member still becomes that number in the
            // enum.
            rslt.ShareType = (PropertyTypeInfo.PropertyShareType)source.TYPPTG_FV;
            rslt.CreationTrace = source.QCREAT_XX;
            rslt.ModificationTrace = source.QMODIF_XX;

            return rslt;
        }

        #endregion
    }
}
