using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Model.Parameter;
using BriroDor.Base;

using static Id.Common.Mapping.MappingTools;

namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Classe pour aider les paramétrages dans les tables réciproques
    /// </summary>
    public class ParametersHelper
    {
        /// <summary>
        /// Every read and write goes through this DAL, so it shares that DAL's transaction when
        /// there is one.
        /// </summary>
        private readonly ILanteNiaDal dal;

        /// <summary>
        /// Constructeur pour le helper de paramètres
        /// </summary>
        /// <param name="dal"></param>
        public ParametersHelper(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Récupère un paramètre du type et l'index à définir
        /// </summary>
        /// <param name="param"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public async Task<string> GetStringParameter(string param, string index = "01", string defaultValue = "")
        {
            var result = await GetParameter(param, index);
            // The default is used only when the row is missing; an existing row with a null text
            // value returns null.
            return result == null ? defaultValue : result.VATEXT_PC;
        }

        /// <summary>
        /// Modification d'un parametre par son identifiant sur l'index souhaité, en créant s'il n'existait pas
        /// </summary>
        /// <param name="param"></param>
        /// <param name="value"></param>
        /// <param name="index"></param>
        public async Task SetStringParameter(string param, string value, string index = "01") 
        {
            // Reads the existing row and then creates or updates it; the index is padded so that
            // "1" and "01" hit the same row.
            var manager = BriroDor.Base.ManagerFactory.GetManager<IParamcatManager>();
            var parametre = await manager.GetByCode(dal, new ParamcatPk
            {
                Param = param,
                Index = index.PadLeft(2, '0'),
            }).GetObjectAsync(CancellationToken.None);
            // Création du paramètre si celui ci n'existe pas
            if (parametre == null)
            {
                parametre = CreateParameter(param,index);
            }
            // Only the text value changes; the other columns of an existing row keep their values.
            parametre.VATEXT_PC = Id.Common.Mapping.MappingTools.HandleString(value);
            await manager.CreateOrUpdateAsync(dal, parametre);
        }

        /// <summary>
        /// Récupère un paramètre du type et l'index à définir
        /// </summary>
        /// <param name="param"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public async Task<double> GetNumericParameter(string param, string index = "01", double defaultValue = 0d)
        {
            var result = await GetParameter(param, index);
            // A missing row returns the default, 0 unless given.
            return result == null ? defaultValue : result.VAMONE_PC;
        }

        /// <summary>
        /// Récupère un paramètre date du type et l'index à définir
        /// </summary>
        /// <param name="param"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public async Task<DateTime?> GetDateParameter(string param, string index = "01", DateTime? defaultValue = default)
        {
            // Date values are stored as strings; an empty string counts as no value and returns
            // the default.
            var stringValue = await GetDateAsStringParameter(param, index);
            if (string.IsNullOrEmpty(stringValue))
            {
                return defaultValue;
            }
            else
            {
                return stringValue.ParseDate();
            }
        }

        /// <summary>
        /// Récupère un paramètre date du type et l'index à définir en tant que DateTime
        /// </summary>
        /// <param name="param"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public async Task<DateTime?> GetDateTimeParameter(string param, string index = "01", DateTime? defaultValue = default)
        {
            var stringValue = await GetDateAsStringParameter(param, index);
            if (string.IsNullOrEmpty(stringValue))
            {
                return defaultValue;
            }
            else
            {
                return stringValue.MakeDateTime();
            }
        }

        /// <summary>
        /// Méthode de modification d'un paramètre date du type et l'index à définir
        /// Si le paramètre n'existe pas, on le créée
        /// </summary>
        /// <param name="param"></param>
        /// <param name="value"></param>
        /// <param name="index"></param>
        public async Task SetDateParameter(string param, DateTime value, string index = "01") 
        {
            var manager = BriroDor.Base.ManagerFactory.GetManager<IParamcatManager>();
            var parametre = await manager.GetByCode(dal, new ParamcatPk
            {
                Param = param,
                Index = index.PadLeft(2, '0'),
            }).GetObjectAsync(CancellationToken.None);
            // Création du paramètre si celui ci n'existe pas
            if (parametre == null)
            {
                parametre = CreateParameter(param, index);
            }
            // Only the date column is written; the time column keeps its value.
            parametre.VADATE_PC = value.ToDateString();
            await manager.CreateOrUpdateAsync(dal, parametre);
        }

        /// <summary>
        /// Récupère un paramètre date dans son format de base (aaaammdd)
        /// </summary>
        /// <param name="param"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public async Task<string> GetDateAsStringParameter(string param, string index = "01", string defaultValue = "")
        {
            var result = await GetParameter(param, index);
            return result == null ? defaultValue : result.VADATE_PC;
        }

        /// <summary>
        /// Récupère un paramètre date du type et l'index à définir
        /// </summary>
        /// <param name="param"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public async Task<string> GetHourAsStringParameter(string param, string index = "01", string defaultValue = "")
        {
            var result = await GetParameter(param, index);
            return result == null ? defaultValue : result.VAHEUR_PC;
        }

        /// <summary>
        /// Récupère un paramètre booléen du type et l'index à définir
        /// </summary>
        /// <param name="param"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public async Task<bool> GetBoolParameter(string param, string index = "01", bool defaultValue = false)
        {
            var result = await GetParameter(param, index);
            // Stored as a number: any non-zero value is true, and a missing row gives the default.
            return result == null ? defaultValue : result.VAMONE_PC != 0;
        }

        /// <summary>
        /// Méthode permettant de gérer les paramètres généraux
        /// </summary>
        /// <returns>Retourne true si le paramètre a été créé</returns>
        public async Task<bool> SetGeneral(GeneralParameterInfo param)
        {
            // Rejects protected keys before any database access.
            CheckGeneralParameterName(param.Type, param.Index);

            var manager = BriroDor.Base.ManagerFactory.GetManager<IParamcatManager>();
            var parameter = await manager.GetByCode(dal, new ParamcatPk
            {
                Param = param.Type,
                Index = param.Index.PadLeft(2, '0'),
            }).GetObjectAsync();
            // The return value tells the caller whether the row was inserted rather than updated.
            bool newPrm = false;
            if(parameter == null)
            {
                // A new row gets the padded index; unlike CreateParameter, its letter comes from
                // the input.
                parameter = new Data.Entities.Model.paramcat()
                {
                    TYPCAT_PC = param.Type,
                    NUMERO_PC = param.Index.PadLeft(2, '0')
                };
                newPrm = true;
            }

            parameter.LIBCAT_PC = param.Label.HandleString();
            parameter.LCOMBO_PC = param.Letter.HandleString();
            parameter.VATEXT_PC = param.Value.TextValue.HandleString();
            // Every value column is overwritten, so a value left out of the input clears the
            // stored one.
            parameter.VAMONE_PC = param.Value.NumericValue;
            parameter.VADATE_PC = param.Value.DateValue.HandleString();
            parameter.VAHEUR_PC = param.Value.HourValue.HandleString();

            await manager.CreateOrUpdateAsync(dal, parameter);
            return newPrm;
        }

        private async Task<Data.Entities.Model.paramcat> GetParameter(string param, string index)
        {
            var manager = BriroDor.Base.ManagerFactory.GetManager<IParamcatManager>();

            // The index is padded so that "1" and "01" hit the same row.
            return await manager.GetByCode(dal, new Data.Entities.Manager.Parameter.ParamcatPk
            {
                Param = param,
                Index = index.PadLeft(2, '0')
            }).GetObjectAsync();
        }

        private void CheckGeneralParameterName(string id, string index)
        {
            // Case-insensitive check: the key is upper-cased before the comparisons.
            id = id.ToUpper();
            if (id.Equals("VERSION_EXE"))
            {
                throw new ArgumentException("Cannot set version through parameter service");
            }

            // MOD_ keys drive module activation and CPT_ keys are also refused, so neither can be
            // changed through SetGeneral.
            if(id.StartsWith("MOD_"))
            {
                throw new ArgumentException("This paramater cannot be modified");
            }

            if(id.StartsWith("CPT_"))
            {
                throw new ArgumentException("This paramater cannot be modified");
            }
        }

        private Data.Entities.Model.paramcat CreateParameter(string param, string index)
        {
            // A new row uses the padded index both as its number and as its letter.
            return new Data.Entities.Model.paramcat()
            {
                TYPCAT_PC = param,
                NUMERO_PC = index.PadLeft(2, '0'),
                LCOMBO_PC = index.PadLeft(2, '0')
            };
        }
    }
}
