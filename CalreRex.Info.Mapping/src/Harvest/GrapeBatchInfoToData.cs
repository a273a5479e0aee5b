/*
 * Copies a grape batch's info model onto its pbplots data row, either filling an existing row or
 * building a new one. The mapping context decides which. When the context is an
 * UpdateMappingContext<pbplots>, its Data entity is reused, and its year, center, batch number and
 * creation trace are kept. Otherwise a new entity gets those key fields and a fresh creation
 * trace. In both cases every other column is then overwritten from the source, and the
 * modification trace is stamped.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Harvest
{
    public class GrapeBatchInfoToData : AbstractGenericMapper<GrapeBatchInfo, pbplots>
    {
        protected override pbplots DoTransformation(GrapeBatchInfo source, IMappingContext context)
        {
            pbplots datas = null;
            // Update path: the row already exists, so its key and creation trace are left
            // unchanged. Only the non-key columns below are rewritten.
            if (context != null && context is UpdateMappingContext<pbplots>)
            {
                datas = (context as UpdateMappingContext<pbplots>).Data;
            }
            else
            {
                // Insert path: the key columns and the creation trace are set only here, so an
                // update can never move a row to another year, center or number.
                datas = new pbplots()
                {
                    ANNEEV_XX = source.Year,
                    CODCEN_CN = source.Center,
                    NUMLOT_LO = source.Number,
                    QCREAT_XX = Common.Tools.Common.Utils.GetTrace()
                };
            }

            datas.CODBSC_BC = MappingTools.HandleString(source.WeighingMachine);
            datas.NUMLIG_LQ = source.DockLineNumber;
            datas.LIBLOT_LO = MappingTools.HandleString(source.Label);
            datas.REFLOT_LO = MappingTools.HandleString(source.Reference);
            // Enum values are stored as the text returned by Description(), not as their numeric
            // value.
            datas.TYPLOT_LO = source.BatchType.Description();
            datas.TYPLIV_LO = source.DeliveryType.Description();
            // Each source DateTime is split into a separate date column and time column. For
            // example, WeighingStart fills both DATLOT_LO and HEULOT_LO.
            datas.DATLOT_LO = MappingTools.ToDateOnly(source.WeighingStart);
            datas.HEULOT_LO = MappingTools.ToTimeOnly(source.WeighingStart);
            datas.DATFIN_LO = MappingTools.ToDateOnly(source.WeighingEnd);
            datas.HEUFIN_LO = MappingTools.ToTimeOnly(source.WeighingEnd);
            datas.NOMARC_MA = MappingTools.HandleString(source.MarcNumber);
            datas.CODDEN_DM = MappingTools.HandleString(source.Product);
            datas.CODCEP_CE = MappingTools.HandleString(source.GrapeVariety);
            datas.CODCOM_CO = MappingTools.HandleString(source.Town);
            datas.CODRGC_RC = MappingTools.HandleString(source.VintageGroup);
            datas.MAJDST_LO = MappingTools.HandleString(source.MajorRecipient);
            // Capacity and DeliveredKilos are converted to double for the data columns.
            datas.CAPACI_LO = (double)source.Capacity;
            datas.QTELIV_LO = (double)source.DeliveredKilos;
            datas.QTECAI_LO = source.DeliveredCrates;
            datas.LEDITE_LO = source.Edited;
            datas.PART01_LO = MappingTools.HandleString(source.CustomData1);
            datas.PART02_LO = MappingTools.HandleString(source.CustomData2);
            datas.PART03_LO = MappingTools.HandleString(source.CustomData3);
            datas.PART04_LO = MappingTools.HandleString(source.CustomData4);
            datas.PART05_LO = MappingTools.HandleString(source.CustomData5);
            datas.LIGTRV_LQ = source.TraveeLineNumber;
            datas.CODNOT_NQ = MappingTools.HandleString(source.QualityNotation);
            // Set on both paths, so a newly created row gets both a creation trace and a
            // modification trace.
            datas.QMODIF_XX = Common.Tools.Common.Utils.GetTrace();


            return datas;
        }
    }
}
