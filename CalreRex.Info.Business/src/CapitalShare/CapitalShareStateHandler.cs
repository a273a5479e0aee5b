/*
 * Computes capital share states for a search request. GetState first validates the request with a
 * validator built on the shared data access object and throws if it fails. It then turns the
 * request's filters and order into data-layer options and asks the movement manager to compute the
 * states. Each computed state is then copied into an info object, and the whole set is returned.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.CapitalShare;
using CalreRex.Info.Model.CapitalShare;
using Id.Common.Validation;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.CapitalShare
{
    public class CapitalShareStateHandler
    {
        private ILanteNiaDal dal;

        public CapitalShareStateHandler(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Validation always runs before the computation, so an invalid request throws
        /// DataValidationException holding the validation result and no state is computed.
        /// CancellationToken.None means the validation step cannot be cancelled from here.
        /// </summary>
        public async Task<IList<CapitalShareStateInfo>> GetState(FindCapitalStateModel findOptions)
        {
            FindCapitalStateModelValidator validator = new FindCapitalStateModelValidator(dal);
            ValidationResult result = new ValidationResult();
            await validator.Validate(findOptions, result, CancellationToken.None);

            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }

            // The manager is fetched from ManagerFactory on every call, and it gets the same dal
            // that the validator used.
            IList<CapitalShareState> states = await ManagerFactory.GetManager<IMovementManager>().ComputeState(dal, CreateOptions(findOptions));
            
            return ToCapitalShareStateInfo(states, findOptions);
        }

        /// <summary>
        /// Reads findOptions.Filters directly, so it relies on the earlier validation to have a
        /// usable request. The enum mappings are binary: any Type other than Share becomes Amount,
        /// and any Order other than ProductThird becomes ThirdProduct. Thirds is copied into the
        /// singular Third filter.
        /// </summary>
        private CapitalStateOptions CreateOptions(FindCapitalStateModel findOptions)
        {
            return new CapitalStateOptions
            {
                Filters = new CapitalStateFilters
                {
                    StartDate = findOptions.Filters.StartDate,
                    Company = findOptions.Filters.Company,
                    EndDate = findOptions.Filters.EndDate,
                    Products = findOptions.Filters.Products,
                    ValidOnly = findOptions.Filters.ValidOnly,
                    Third = findOptions.Filters.Thirds,
                    Type = findOptions.Filters.Type == CapitalShareTypeInfo.Share ? CapitalShareType.Share : CapitalShareType.Amount
                },
                Order = findOptions.Order == CapitalStateOrderInfo.ProductThird ? CapitalStateOrder.ProductThird : CapitalStateOrder.ThirdProduct
            };
        }

        /// <summary>
        /// Keeps the order returned by ComputeState, one info object per computed state. An empty
        /// input gives an empty list.
        /// </summary>
        private IList<CapitalShareStateInfo> ToCapitalShareStateInfo(IList<CapitalShareState> capital, FindCapitalStateModel findOptions)
        {
            IList<CapitalShareStateInfo> state = new List<CapitalShareStateInfo>();
            foreach (var c in capital)
            {
                state.Add(MapDataToInfo(c, findOptions));
            }
            return state;
        }

        /// <summary>
        /// Initial values are copied as they are, while each planned and real value is converted
        /// into an Input/Output pair. Product code and label are read from c.Product, so every
        /// computed state must carry a product.
        /// </summary>
        private CapitalShareStateInfo MapDataToInfo(CapitalShareState c, FindCapitalStateModel findOptions)
        {
            return new CapitalShareStateInfo
            {
                Type = c.Type == CapitalShareType.Share ? CapitalShareTypeInfo.Share : CapitalShareTypeInfo.Amount,
                IdtsMovements = c.IdtsMovements,
                InitialAmount = c.InitialAmount,
                InitialBenefit = c.InitialBenefit,
                InitialQuantity = c.InitialQuantity,
                InitialSurface = c.InitialSurface,
                PlannedAmount = CapitalShareQuantityToInfo(c.PlannedAmount),
                PlannedBenefit = CapitalShareQuantityToInfo(c.PlannedBenefit),
                PlannedQuantity = CapitalShareQuantityToInfo(c.PlannedQuantity),
                PlannedSurface = CapitalShareQuantityToInfo(c.PlannedSurface),
                Product = c.Product.CODPCS_PC,
                ProductLabel = c.Product.LIBPCS_PC,
                RealAmount = CapitalShareQuantityToInfo(c.RealAmount),
                RealBenefit = CapitalShareQuantityToInfo(c.RealBenefit),
                RealQuantity = CapitalShareQuantityToInfo(c.RealQuantity),
                RealSurface = CapitalShareQuantityToInfo(c.RealSurface),
                Third = c.Third
            };
        }

        /// <summary>
        /// Builds a new info object holding the quantity's Input and Output. The quantity must not
        /// be null, because its members are read directly.
        /// </summary>
        private CapitalShareQuantityInfo CapitalShareQuantityToInfo(CapitalShareQuantity quantity)
        {
            return new CapitalShareQuantityInfo
            {
                Input = quantity.Input,
                Output = quantity.Output
            };
        }
    }
}
