namespace Id.Solrinex.Info.Business.Entities.Export
{
    /// <summary>
    /// Les paramètres d'export des tiers
    /// </summary>
    public class ThirdExportParameters
    {
        
        /// <summary>
        /// Paramétrage d'export par application
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, Parameters> SynchroParmeters { get; set; }

        /// <summary>
        /// Acces au paramétre par application
        /// </summary>
        /// <param name="appli">Le nom de l'application</param>
        /// <returns></returns>
        public Parameters this[string appli]
        { 
            // Throws KeyNotFoundException when the application code is not configured.
            get => this.SynchroParmeters[appli]; 
        }


        public ThirdExportParameters() 
        {
            SynchroParmeters = new Dictionary<string, Parameters>();
        }

        /// <summary>
        /// Représente les paramètres d'export des tiers
        /// </summary>
        public  class ExportParameters
        {
            private string suffix;

            /// <summary>
            /// Le type de tiers concernés
            /// </summary>
            public string TiersType 
            { get; set; }

            /// <summary>
            /// La société concernée
            /// </summary>
            public string Company
            { get; set; }

            /// <summary>
            /// Suffixe du nom de fichier
            /// </summary>
            public string Suffix 
            {
                get => suffix;
                set 
                {
                    // Adds a leading "#" unless one is already there, e.g. "X" becomes "#X"; null
                    // or empty stays as is, so the file name then has no suffix part.
                    if(string.IsNullOrEmpty(value) || value.StartsWith("#"))
                    {
                        this.suffix = value;
                    }
                    else
                    {
                        this.suffix = "#" + value;
                    }
                } 
            } 

            /// <summary>
            /// Le type d'adresse à exporter
            /// </summary>
            public string AddressType
            {
                get; set;
            }

            /// <summary>
            /// Exporte le tiers s'il n'est pas actif
            /// </summary>
            public bool ExportInactives
            { get; set; }

            /// <summary>
            /// Exporte le tiers s'il est prospect
            /// </summary>
            public bool ExportProspects
            {
                get; set;
            }

            /// <summary>
            /// Le format d'export
            /// </summary>
            public string Format {
                get; set;
            }
        }


        /// <summary>
        /// Les paramétres de l'export des tiers
        /// </summary>
        public class Parameters
        {
            public string Application { get; set; }

            public string Name { get; set;}
            public string Directory { get; set; }
            /// <summary>
            /// Filled only by the loading code; an application with no details never produces a
            /// file.
            /// </summary>
            public IList<ExportParameters> Details { get; set; }

            public Parameters()
            {
                Details = new List<ExportParameters>();
            }
        }
    }

    /// <summary>
    /// Creation and modification are told apart only by the letter in the file name.
    /// </summary>
    public enum ExportMode 
    { 
        Creation, 
        Modification 
    }
}
