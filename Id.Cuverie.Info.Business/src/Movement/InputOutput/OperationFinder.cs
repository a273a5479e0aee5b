/*
 * Chooses an operation code for an input/output movement by trying three sources in turn: the
 * press-centre parameters when that centre is active, then a general parameter chosen by movement
 * kind, then a search over operations matched on type and subtype. AutoDetectOperationCode drives
 * the chain and moves to the next source only while the code so far is null or empty, so an
 * earlier non-empty answer is what gets returned. The only state held is the data access object
 * passed at construction, which both the parameter helper and the operation manager query through
 * its Dal member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Movement.InputOutput;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model.Movement.InputOutput;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Movement.InputOutput
{
    internal class OperationFinder
    {
        /// <summary>
        /// Data access wrapper; its Dal member is what the general-parameter lookup and the
        /// operation search query.
        /// </summary>
        private IDalCuverie dal;

        public OperationFinder(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Returns null when no source yields a code. It throws InvalidOperationException from the
        /// general-parameter step for a movement kind that step does not handle, or from the last
        /// step when more than one operation matches.
        /// </summary>
        internal async Task<string?> AutoDetectOperationCode(IoMovementInfo movement)
        {
            string? operationCode = null;

            // The user context supplies the press-centre parameters; GetPressCenterOperation reads
            // them again from this same context rather than receiving the ones read here.
            UserContext userContext = UserHelper.CreateUserContext();

            //
            // Si le centre de pressurage est actif,
            //   le code opération est détecté à partir des paramètres du centre de pressurage
            //
            PressCenterParameters pressCenterParameters = await userContext.Parameters.GetPressCenterParameters();
            // Example: with the press centre active and a BelonUnloading movement, the configured
            // unloading operation is taken here, and neither later step runs unless that setting
            // is null or empty.
            if (pressCenterParameters.IsActive)
            {
                operationCode = await this.GetPressCenterOperation(movement, userContext);
            }

            //
            // Si le type d'opération n'est toujours pas détectée,
            //    le code opération est détecté via les paramètres généraux
            //
            if (string.IsNullOrEmpty(operationCode))
            {
                operationCode = await this.GetFromGeneralParameter(movement);
            }

            //
            // Si le type d'opération n'est toujours pas détectée,
            //    le code opération est détecté à partir des type de mouvements (entrée/sortie réelle) et sous type de mouvement (entrée/sortie physique)
            //    et s'il n'existe qu'une seule candidate
            //
            if (string.IsNullOrEmpty(operationCode))
            {
                operationCode = await this.FindOperation(movement);
            }
            return operationCode;
        }

        /// <summary>
        /// Searches operations whose type and subtype values match the pair fixed for the movement
        /// kind; for example, WineOutlet filters on type 2 and subtype 2, while WineEntry filters
        /// on type 1 and subtype 3. Detection succeeds only when exactly one row matches: zero rows
        /// return null, and two or more throw rather than picking one.
        /// </summary>
        private async Task<string?> FindOperation(IoMovementInfo movement)
        {
            FindOptions findOptions = new FindOptions();
            switch (movement.MovementKind)
            {
                case IoMovementKind.MustEntry:
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.TYPOPE_OP, 1));
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.STYPOP_OP, 1));
                    break;
                case IoMovementKind.MustOutlet:
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.TYPOPE_OP, 2));
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.STYPOP_OP, 1));
                    break;
                case IoMovementKind.WineEntry:
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.TYPOPE_OP, 1));
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.STYPOP_OP, 3));
                    break;
                case IoMovementKind.WineOutlet:
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.TYPOPE_OP, 2));
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.STYPOP_OP, 2));
                    break;
                case IoMovementKind.BelonUnloading:
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.TYPOPE_OP, 1));
                    findOptions.AddCriterion(Criteria.Equals(OperentFields.STYPOP_OP, 2));
                    break;
            }

            // CancellationToken.None means the caller has no way to cancel this query.
            IList<operent> operations = await ManagerFactory.GetManager<IOperationManager>().GetAllAsync(this.dal.Dal, findOptions, CancellationToken.None);

            if (operations == null || operations.Count == 0)
            {
                return null;
            }

            if (operations.Count > 1)
            {
                throw new InvalidOperationException("Impossible de détecter automatiquement l'opération, trop d'opérations possibles");
            }

            // Exactly one element remains at this point, so First is that single match.
            return operations.First().CODOPE_OP;
        }

        /// <summary>
        /// Reads the operation code from the general parameter named for the movement kind. An
        /// empty value coming back lets AutoDetectOperationCode fall through to FindOperation.
        /// </summary>
        private async Task<string?> GetFromGeneralParameter(IoMovementInfo movement)
        {
            ParametersHelper parametersHelper = new ParametersHelper(this.dal.Dal);
            string sCodeOperationType = string.Empty;

            switch (movement.MovementKind)
            {
                case IoMovementKind.MustEntry:   // E.MOUV
                    sCodeOperationType = await parametersHelper.GetStringParameter("EMO_CODOPE", "01", string.Empty);
                    break;
                case IoMovementKind.MustOutlet:   // S.MOUV
                    sCodeOperationType = await parametersHelper.GetStringParameter("SMO_CODOPE", "01", string.Empty);
                    break;
                case IoMovementKind.WineEntry:   // E.VIN
                    sCodeOperationType = await parametersHelper.GetStringParameter("EVI_CODOPE", "01", string.Empty);
                    break;
                case IoMovementKind.WineOutlet:    // S.VIN
                    sCodeOperationType = await parametersHelper.GetStringParameter("SVI_CODOPE", "01", string.Empty);
                    break;
                case IoMovementKind.BelonUnloading:    // Depotage
                    sCodeOperationType = await parametersHelper.GetStringParameter("DEP_CODOPE", "01", string.Empty);
                    break;
                default:
                    // Reached for any kind outside the five listed. This aborts the whole
                    // detection chain instead of returning null.
                    throw new InvalidOperationException($"Type de mouvement invalide {movement.MovementKind}");
            }
            return sCodeOperationType;
        }

        /// <summary>
        /// Only BelonUnloading and MustOutlet have press-centre settings. Every other kind returns
        /// null, so the caller moves on to the general parameters.
        /// </summary>
        private async Task<string?> GetPressCenterOperation(IoMovementInfo movement, UserContext userContext)
        {
            PressCenterParameters parameters = await userContext.Parameters.GetPressCenterParameters();

            if (movement.MovementKind == IoMovementKind.BelonUnloading)    // Depotage
            {
                // Opération de dépotage
                return parameters.UnloadingOperation;
            }
            else if (movement.MovementKind== IoMovementKind.MustOutlet)   // S.MOUV
            {
                // Opération de sortie - Exterieurs
                return parameters.ExternalMustOutletOperation;
            }

            return null;
        }
    }
}
