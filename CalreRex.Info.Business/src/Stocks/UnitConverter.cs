using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using BriroDor.Base;

namespace CalreRex.Info.Business.Stocks
{
    /// <summary>
    /// Converts quantities between units with the conversion rows; one row serves both directions.
    /// </summary>
    public class UnitConverter
    {
        private readonly IDalApports dal;

        public UnitConverter(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Converts a quantity; the same unit, or no target unit, gives the quantity back. Without a
        /// conversion row the quantity is returned as is, or an exception is thrown when
        /// <paramref name="mandatory"/> is set.
        /// </summary>
        public async Task<decimal> Convert(decimal quantity, string sourceUnit, string destinationUnit, bool mandatory)
        {
            if (string.IsNullOrEmpty(destinationUnit) || string.Equals(sourceUnit, destinationUnit))
            {
                return quantity;
            }

            var parameters = await ManagerFactory.GetManager<IUnitConversionManager>().GetConversionParameters(dal.Dal, sourceUnit, destinationUnit);
            if (parameters == null || parameters.Coefficient == 0)
            {
                if (mandatory)
                {
                    throw new InvalidOperationException($"Pas de conversion de l'unité {sourceUnit} vers l'unité {destinationUnit}");
                }
                return quantity;
            }

            decimal coefficient = (decimal)parameters.Coefficient;
            return sourceUnit.Equals(parameters.Source) ? quantity * coefficient : quantity / coefficient;
        }

        /// <summary>
        /// True when the units are the same or a conversion row links them.
        /// </summary>
        public async Task<bool> HasParameters(string sourceUnit, string destinationUnit)
        {
            if (string.Equals(sourceUnit, destinationUnit))
            {
                return true;
            }

            var parameters = await ManagerFactory.GetManager<IUnitConversionManager>().GetConversionParameters(dal.Dal, sourceUnit, destinationUnit);
            return parameters != null && parameters.Coefficient != 0;
        }

        /// <summary>
        /// Number of decimal places of a unit; 0 for an unknown unit.
        /// </summary>
        public async Task<int> GetDecimalPlacesAsync(string unit)
        {
            var data = await ManagerFactory.GetManager<IUnitManager>().GetByCode(dal.Dal, new UnitPk { Code = unit }).GetObjectAsync();
            return data?.NBRDEC_UF ?? 0;
        }
    }
}
