/*
 * Turns one anagrp row into a SampleGroupInfo. Scalar fields are copied or converted to bool, then
 * numbered columns are read by name through an IntrospectionHelper built for the anagrp type.
 * Fifty analysis slots and ten formula slots are scanned in slot order, and null or empty slots
 * are skipped. A list that ends up with no entries is replaced by null.
 */
using System.Collections.Generic;
using Id.Common.Introspection;
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Mapping.Sample
{
    /// <summary>anagrp -> SampleGroupInfo.</summary>
    public class SampleGroupDataToInfo : AbstractGenericMapper<anagrp, SampleGroupInfo>
    {
        protected override SampleGroupInfo DoTransformation(anagrp source, IMappingContext context)
        {
            SampleGroupInfo info = new SampleGroupInfo()
            {
                Code = source.CODANA_AG,
                Label = source.LIBANA_AG,
                Stage = source.CODSTA_ST,
                HandleFromWineryPlan = MappingTools.StringToBool(source.PCAUTO_AG),
                ActiveData = MappingTools.StringToBool(source.ACTIVE_XX),
                Order = source.ORDRES_XX
            };

            IntrospectionHelper introspectionHelper = IntrospectionHelper.GetIntrospectionHelper(typeof(anagrp));

            // analyses definies dans le groupe
            info.AnalysisDefinitions = new List<SampleGroupContentInfo>();
            // Slot numbers are padded to two digits, so i = 7 reads CODANA_07, GRPGRA_07 and
            // OBLIGA_07. A null or empty code skips the whole slot, so gaps between filled slots
            // leave no holes in the list; a code made only of spaces is kept.
            for (int i = 1; i <= 50; i++)
            {
                string numerisation = i.ToString("00");

                string code = introspectionHelper.GetProperty(source, "CODANA_" + numerisation);
                if (!string.IsNullOrEmpty(code))
                {
                    info.AnalysisDefinitions.Add(new SampleGroupContentInfo
                    {
                        Code = code,
                        Graphic = (short)introspectionHelper.Get(source, "GRPGRA_" + numerisation),
                        Mandatory = MappingTools.StringToBool(introspectionHelper.GetProperty(source, "OBLIGA_" + numerisation))
                    });
                }
            }

            // Callers get null rather than an empty list when no slot is filled, so they must test
            // for null before iterating.
            if (info.AnalysisDefinitions.Count == 0)
            {
                info.AnalysisDefinitions = null;
            }

            // formules definies dans le groupe
            info.Formulas = new List<string>();
            // Formula slots run from CODFOR_01 to CODFOR_10 and are added in that order.
            for (int i = 1; i <= 10; i++)
            {
                string numerisation = i.ToString("00");

                string formula = introspectionHelper.GetProperty(source, "CODFOR_" + numerisation);
                if (!string.IsNullOrEmpty(formula))
                {
                    info.Formulas.Add(formula);
                }
            }

            if (info.Formulas.Count == 0)
            {
                info.Formulas = null;
            }

            return info;
        }
    }
}
