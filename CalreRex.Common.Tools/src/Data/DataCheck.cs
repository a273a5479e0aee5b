/*
 * Checks that a referenced entity exists through its manager and the held data access object,
 * recording a failure in the held ValidationResult when it does not. Failures accumulate in that
 * shared result, so several checks can run before the caller inspects it.
 */
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Common.Tools.Data
{
    public class DataCheck
    {
        private ILanteNiaDal dal;
        private ValidationResult validationResult;

        public DataCheck(ILanteNiaDal dal, ValidationResult validationResult)
        {
            this.dal = dal;
            this.validationResult = validationResult;
        }

        public bool Check<DataType, KeyType>(IManager<DataType, KeyType> manager, string entityName, IPrimaryKey<DataType> key) where DataType : class
        {
            bool found = manager.CheckIfExists(dal, key);

            if (!found) 
            { 
                var message = new System.Text.StringBuilder()
                    .Append("Contrainte non respectée, la donnée '")
                    .Append(entityName)
                    .Append("' n'existe pas avec la valeur [")
                    .Append(key.ToString())
                    .Append("]");
                
                // The failure is keyed on the entity name and carries the key object with the
                // message built above.
                validationResult.AddFailure(new Id.Common.Validation.ValidationFailure(entityName, key, message.ToString()));
            }

            return found;
        }

        /// <summary>
        /// Shorthand for managers keyed by uint that forwards to the two-type overload.
        /// </summary>
        public bool Check<DataType>(IManager<DataType, uint> manager, string entityName, IPrimaryKey<DataType> key) where DataType : class
        {
            return Check<DataType, uint>(manager, entityName, key);
        }
    }
}
