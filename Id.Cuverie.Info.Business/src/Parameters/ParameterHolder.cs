namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Classe utilisée pour stocker les paramètres chargés dynamiquement
    /// </summary>
    /// <typeparam name="T"> Type des données du paramètre</typeparam>
    public class ParameterHolder<T>
    {
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ParameterHolder() : this(default)
        {

        }

        /// <summary>
        /// Constructeur pour initialiser le holder
        /// </summary>
        /// <param name="value"></param>
        public ParameterHolder(T value)
        {
            // The parameterless constructor passes default(T), which is null for reference types
            // and zero for numbers.
            Value = value;
        }

        /// <summary>
        /// Valeur du paramètre
        /// </summary>
        public T Value
        {
            get;
            set;
        }
    }
}
