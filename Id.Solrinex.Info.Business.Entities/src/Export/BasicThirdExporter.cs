/*
 * Writes one text file per tiers export. Each section starts with a "#NAME" line followed by
 * "@FIELD=value" lines. The file holds a common part (the tiers fields, its parameterized data,
 * contacts, observations, links and relations), then optionally one address and the company.
 * Export gets the common part from GetCommonData, which caches it per tiers code in the data
 * field. It copies that text, appends the address and company sections to the copy and passes the
 * result to WriteFile. Nothing is read or written when the definition has no export directory.
 */
using System.Text;
using BriroDor.Base;
using Id.Solrinex.Info.Model;
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;
using Id.Common.Introspection;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using System.Collections.Generic;
using Id.Common.Text;

namespace Id.Solrinex.Info.Business.Entities.Export
{
    internal class BasicThirdExporter : AbstractThirdExporter
    {
        /// <summary>
        /// Cache of the last tiers and its common text. One facade call can match several
        /// applications or details that share a format, and all of them use this exporter instance,
        /// so contacts, links and the rest are queried only once for them.
        /// </summary>
        private Tuple<gtiersp, StringBuilder> data;

        public BasicThirdExporter(ILanteNiaDal dal) : base(dal)
        {
        }

        public override async Task Export(ExportDefinition definition)
        {
            // An empty export directory disables the export for that application: no data is read
            // and no file is written.
            if (!string.IsNullOrEmpty(definition.Parameters.Directory))
            {
                StringBuilder sb = await GetCommonData(definition.Tiers);
                // Works on a copy so the address and company sections go into this file only.
                // Appending to the cached builder would repeat them in every later file for the
                // same tiers.
                sb = new StringBuilder(sb.ToString());

                // The AddressType values "", "$" and "#" mean no address section is written.
                if (!definition.ExportParameters.AddressType.EqualsAny("", "$", "#"))
                {
                    IThirdAddressManager adresseManager = ManagerFactory.GetManager<IThirdAddressManager>();
                    FindOptions adresseOptions = new FindOptions();
                    adresseOptions.AddCriterion(Criteria.And(Criteria.Equals("CODTIE_TI", definition.Tiers.CODTIE_TI), Criteria.Equals("TYPADR_TI", definition.ExportParameters.AddressType)));
                    IList<gtiersa> listeAdresse = await adresseManager.GetAllAsync(dal, adresseOptions);
                    // Only the first address of the requested type is written; when none is found
                    // the section is left out.
                    if (listeAdresse != null && listeAdresse.Count > 0)
                    {
                        WriteData("GTIERSA", listeAdresse[0], sb);
                    }
                }
                ICompanyManager companyManager = ManagerFactory.GetManager<ICompanyManager>();
                gtabfic company = await companyManager.GetByCode(dal, new CompanyPk { Code = definition.ExportParameters.Company }).GetObjectAsync();
                // A company code with no match leaves the SOCIET section out.
                if (company != null)
                {
                    WriteData("SOCIET", company, sb);
                }
                await WriteFile(definition, sb);
            }
        }

        

        private async Task WriteFile(ExportDefinition definition, StringBuilder source)
        {
            if (!Directory.Exists(definition.Parameters.Directory))
            {
                Directory.CreateDirectory(definition.Parameters.Directory);
            }
            // Example: application "APP", creation mode, tiers "T001" and suffix "#X" give
            // BRT_TIERS#APPC#T001#X.txt. The Suffix setter has already added the leading "#", and
            // an empty suffix gives BRT_TIERS#APPC#T001.txt.
            string r = definition.Parameters.Application;
            r += definition.Mode == ExportMode.Creation ? "C" : "M";
            string filename = "BRT_TIERS#" + r + "#" + definition.Tiers.CODTIE_TI + definition.ExportParameters.Suffix + ".txt";
            // An existing file with the same name is overwritten, so when two matching details
            // produce the same name, only the content written last remains.
            await File.WriteAllTextAsync(Path.Combine(definition.Parameters.Directory, filename), source.ToString());
        }

 

        private async Task<StringBuilder> GetCommonData(gtiersp tiers)
        {
            // The cache is keyed on the tiers code only: another gtiersp object with the same code
            // reuses the text built earlier.
            if (data == null || !data.Item1.CODTIE_TI.Equals(tiers.CODTIE_TI))
            {
                data = new(tiers, new StringBuilder());
                await InitCommonData(tiers, data.Item2);
            }
            return data.Item2;
        }

 

        private async Task InitCommonData(gtiersp tiers, StringBuilder sb)
        {
            // Sections are written in this order: tiers fields, then its parameterized data as
            // extra @ lines under the same GTIERSP header, then contacts, observations, links and
            // relations.
            WriteData("GTIERSP", tiers, sb);
            await ExportParameterizedData(tiers, sb);
            

            IThirdContactManager contactManager = ManagerFactory.GetManager<IThirdContactManager>();
            IList<gtiersc> listeContacts = await contactManager.GetContacts(dal, tiers.CODTIE_TI);
            foreach (gtiersc contact in listeContacts)
            {
                WriteData("GTIERSC", contact, sb);
            }

            IThirdObservationsManager observationManager = ManagerFactory.GetManager<IThirdObservationsManager>();
            IList<gtierso> listeObservations = await observationManager.GetObservations(dal, tiers.CODTIE_TI);
            foreach (gtierso observation in listeObservations)
            {
                WriteData("GTIERSO", observation, sb);
            }

            IThirdLinkManager linkManager = ManagerFactory.GetManager<IThirdLinkManager>();
            IList<gtiersl> listeLien = await linkManager.GetLinks(dal, tiers.CODTIE_TI);
            foreach (gtiersl lien in listeLien)
            {
                WriteData("GTIERSL", lien, sb);
            }

            IThirdRelationManager relationManager = ManagerFactory.GetManager<IThirdRelationManager>();
            IList<ThirdRelation> relations = await relationManager.GetThirdRelations(dal, tiers.CODTIE_TI, true);
            foreach (ThirdRelation relation in relations)
            {
                WriteRelationTiers(relation, sb);
            }
        }

        private void WriteRelationTiers(ThirdRelation rel, StringBuilder sb)
        {
            // A relation block holds the header values and the component count, then one line per
            // component. Each line is keyed by its 1-based position padded to six digits, e.g.
            // @000001=, and holds tab-separated values: tiers code, detail value and address
            // fields.
            sb.Append("#RELATION").Append(Environment.NewLine);
            sb.Append("@CODRNT_NR").Append("=").Append(rel.EnteteRelation.CODRNT_NR).Append(Environment.NewLine);
            sb.Append("@TIEENT_NR").Append("=").Append(rel.EnteteRelation.TIEENT_RE).Append(Environment.NewLine);
            sb.Append("@VALEUR_RE").Append("=").Append(rel.EnteteRelation.VALEUR_RE).Append(Environment.NewLine);
            sb.Append("@NTIERS_XX").Append("=").Append(rel.TiersComposants.Count).Append(Environment.NewLine);
            for (int i = 0; i < rel.TiersComposants.Count; i++)
            {
                greldet det = rel.TiersComposants[i].Item1;
                gtiersp t = rel.TiersComposants[i].Item2;
                sb.Append("@").Append((i + 1).ToString().PadLeft(6, '0')).Append("=");
                sb.Append(t.CODTIE_TI).Append('\t') 
                    .Append(det.VALEUR_RD).Append('\t') 
                    .Append(t.CIVILE_XX).Append('\t')
                    .Append(t.NOMTIE_TI).Append('\t')
                    .Append(t.ADRES1_XX).Append('\t')
                    .Append(t.ADRES2_XX).Append('\t')
                    .Append(t.ADRES3_XX).Append('\t')
                    .Append(t.CODPOS_XX).Append('\t')
                    .Append(t.NVILLE_XX);
                sb.Append(Environment.NewLine);
            }
        }

        private void WriteData(string title, object obj, StringBuilder sb)
        {
            // Fields come from the introspection helper for the object's runtime type, so the keys
            // are the entity's own field names. A null value leaves the key with an empty value,
            // e.g. "@NOMTIE_TI=".
            IntrospectionHelper h = IntrospectionHelper.GetIntrospectionHelper(obj.GetType());
            sb.Append("#").Append(title).Append(Environment.NewLine);
            foreach (string field in h.GetFieldNames())
            {
                sb.Append("@").Append(field).Append("=");
                object value = h.Get(obj, field);
                if (value != null)
                {
                    sb.Append(Formatstring(value.ToString()));
                }
                sb.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// Keeps each value on one line by replacing every Environment.NewLine with the literal
        /// characters \n\r; null becomes an empty string.
        /// </summary>
        private string Formatstring(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace(Environment.NewLine, "\\n\\r");
        }

        

 

        /// <summary>
        /// Segment lengths used to split RIB-typed values: 5, 5, 11 and 2 characters, 23 in all.
        /// </summary>
        private static int[] DecompositionRib = { 5, 5, 11, 2 };

        private async Task ExportParameterizedData(gtiersp tiers, StringBuilder sb)
        {
            // Each item is keyed "@" + group code + "_" + data code, and its value is formatted
            // according to the data type. A missing value gives an empty value.
            IList<DonneeTiers> donnees = await ManagerFactory.GetManager<IThirdDataManager>().GetDonneesTiers(dal, tiers.CODTIE_TI);
            foreach (DonneeTiers donnee in donnees)
            {
                switch (donnee.Donnee.TYPDON_DP)
                {
                    case "LST":
                        sb.Append("@").Append(donnee.Donnee.CODONG_OT).Append("_").Append(donnee.Donnee.CODDON_DP);
                        sb.Append("=").Append(Formatstring(donnee.Valeur?.VALCOD_DP));
                        break;
                    case "NUM":
                        sb.Append("@").Append(donnee.Donnee.CODONG_OT).Append("_").Append(donnee.Donnee.CODDON_DP);
                        sb.Append("=").Append(Formatstring(donnee.Valeur?.VALNUM_DP.ToString()));
                        break;
                    case "RIB":
                        // Trace with a 20-character value: segments 1 and 2 get characters 0-4 and
                        // 5-9. Segment 3 needs characters 10-20 and throws, and segment 4 starts
                        // at 21 and throws, so keys 3 and 4 stay empty. Characters past the 23rd
                        // are never written.
                        int index = 0;
                        for (int j = 0; j < DecompositionRib.Length; j++)
                        {
                            sb.Append("@").Append(donnee.Donnee.CODONG_OT).Append("_").Append(donnee.Donnee.CODDON_DP).Append((j + 1).ToString());
                            sb.Append("=");
                            try
                            {
                                sb.Append(Formatstring(donnee.Valeur?.VALTXT_DP?.Substring(index, DecompositionRib[j])));
                            }
                            catch (ArgumentOutOfRangeException) { }
                            index += DecompositionRib[j];
                        }
                        break;
                    default:
                        sb.Append("@").Append(donnee.Donnee.CODONG_OT).Append("_").Append(donnee.Donnee.CODDON_DP);
                        sb.Append("=").Append(Formatstring(donnee.Valeur?.VALTXT_DP));
                        break;
                }
                sb.Append(Environment.NewLine);
            }
        }
    }
}
