using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Text.Fusion;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Base
{
    public class FusionReportHelper
    {
        private FusionReportData report;

        public FusionReportHelper(FusionReportData report)
        {
            this.report = report;
        }

        /// <summary>
        /// Retourne la valeur d'un paramètre de texte de fusion
        /// </summary>
        /// <param name="param">Code du paramètre</param>
        /// <param name="defaultValue">Valeur par défaut</param>
        /// <returns>Valeur du paramètre ou valeur par défaut</returns>
        public string GetParameter(string param, string defaultValue = null)
        {
            if (this.report.Details == null)
            {
                return defaultValue;
            }
            // Parameter codes are matched case-sensitively, and the first matching row wins.
            var row= this.report.Details.FirstOrDefault(x => x.CODPRM_ED.Equals(param));

            // A row with a null value falls back to the default just like a missing row.
            return row?.VALEUR_EE??defaultValue;
        }
        public bool GetBooleanParameter(string param, bool defaultValue=false)
        {
            // A missing or null parameter yields the boolean default; any other text goes through
            // StringToBool.
            var value = GetParameter(param);
            if (value == null) return defaultValue;
            return MappingTools.StringToBool(value);
        }
        public bool HasTag(FusionTextType type, string tag)
        {
            // StartText reads the header text; every other type reads the footer text.
            if (type == FusionTextType.StartText)
            {
                // Tags are written as "@" plus the tag name; this is a plain substring test, so
                // "@NOM" also matches "@NOMBRE".
                return this.report.Header.MEMENT_EE.Contains("@"+tag);
            }
            return this.report.Header.MEMPIE_EE.Contains("@"+tag);
        }

        public async Task<string> ReplaceTags<T>(FusionTextType type, ITagValueProvider<T> provider, T data)
        {
            string text = type== FusionTextType.StartText? this.report.Header.MEMENT_EE: this.report.Header.MEMPIE_EE;
            var merger = new TextTagMerger<T>(provider);
            return await merger.ReplaceTags(text, data);
        }
    }
}
