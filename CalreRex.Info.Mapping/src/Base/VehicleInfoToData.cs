/*
 * Writes a VehicleInfo into a pvehicu row from an UpdateMappingContext, or into a new row holding
 * the code and a creation trace.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public class VehicleInfoToData : AbstractGenericMapper<VehicleInfo, pvehicu>
{
    protected override pvehicu DoTransformation(VehicleInfo source, IMappingContext context)
    {
        pvehicu data;

        if (context is UpdateMappingContext<pvehicu> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            data = new pvehicu()
            {
                CODVEH_VH = source.Code,
                QCREAT_XX = Utils.GetTrace(),
            };
        }

        // Unlike the other writers here, the labels and registration are copied without
        // MappingTools.HandleString.
        data.LIBVEH_VH = source.Label;
        data.LIBRED_VH = source.ShortLabel;
        data.IMMATR_VH = source.Registration;
        data.ACTIVE_XX = source.ActiveData;
        // Order is cast to uint to fit this column; the modification trace is renewed on every
        // call.
        data.ORDRES_XX = (uint)source.Order;
        data.QMODIF_XX = Utils.GetTrace();

        return data;
    }
}
