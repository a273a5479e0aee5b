/*
 * Holds the fixed list of custom-data kinds known to the model, one Id.Base definition per kind.
 * Each entry pairs an ApportsCustomDataKind's Description() text with a slot limit, a Tabfic table
 * code and a French display description. The static constructor fills the list once, before the
 * first read of Definitions, and nothing else in this class changes it afterwards. The entries use
 * the Id.Base CustomDataDefinition type, not the CalreRex.Info.Model.Base class of the same name.
 */
using Id.Common.Tools;
using System.Collections.Generic;

namespace CalreRex.Info.Model.Base
{
    public static class CustomDataCollections
 	{ 
 		/// <summary>
 		/// The setter is private, so only the static constructor assigns this list; the list is
 		/// written out with its namespace so the same-named local CustomDataDefinition type is not
 		/// picked up.
 		/// </summary>
 		public static IList<Id.Base.Info.Model.Base.CustomDataDefinition> Definitions { get; private set; }


        /// <summary>
        /// Adds eleven entries in a fixed order. Most allow 5 slots; third parties and contracts
        /// allow 10, and articles allow 15.
        /// </summary>
        static CustomDataCollections()
 		{
            Definitions = new List<Id.Base.Info.Model.Base.CustomDataDefinition>();
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Tiers.Description(), MaxCount = 10, CodeTabfic = "PTIE", Description = "Particularités tiers" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.BonsPesee.Description(), MaxCount = 5, CodeTabfic = "PBON", Description = "Particularités bons de pesée" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Centres.Description(), MaxCount = 5, CodeTabfic = "PCNT", Description = "Particularités centres" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Lots.Description(), MaxCount = 5, CodeTabfic = "PLOT", Description = "Particularités lots" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Marcs.Description(), MaxCount = 5, CodeTabfic = "PMAR", Description = "Particularités marcs" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Societes.Description(), MaxCount = 5, CodeTabfic = "PSOC", Description = "Particularités sociétés" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Surfaces.Description(), MaxCount = 5, CodeTabfic = "PSUR", Description = "Particularités surfaces" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Contrats.Description(), MaxCount = 10, CodeTabfic = "PCTT", Description = "Particularités contrats" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Rubriques.Description(), MaxCount = 5, CodeTabfic = "PRUB", Description = "Particularités rubriques" });
            // The limit of 15 for articles matches the CustomData01 to CustomData15 properties of
            // ArticleInfo.
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.Articles.Description(), MaxCount = 15, CodeTabfic = "PART", Description = "Particularités articles" });
            Definitions.Add(new Id.Base.Info.Model.Base.CustomDataDefinition { Code = ApportsCustomDataKind.PalettesCueillette.Description(), MaxCount = 5, CodeTabfic = "PCUE", Description = "Particularités cueillettes" });
        }
    }
}
