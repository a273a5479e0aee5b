using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Operation
{
    /// <summary>
    /// A helper class to work with operations.
    /// </summary>
    public class OperationHolder
    {
        ILanteNiaDal dal;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dal">The database instance.</param>
        public OperationHolder(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        public operent? Header { get; set; }
        public IList<operdet>? Details { get; set; }

        /// <summary>
        /// Retrieves a Text parameter from the loaded operation.
        /// </summary>
        /// <param name="type">Operation parameter group.</param>
        /// <param name="code">Operation parameter code.</param>
        /// <returns>The parameter value or null.</returns>
        public string? GetTextParameter(string type, string code)
        {
            // Details is only filled by LoadOperation, so before that call every lookup returns
            // null.
            if (Details == null || Details.Count == 0)
            {
                return null;
            }
            // Equals is ordinal and case-sensitive; if several rows share a type and code, the
            // first one in the loaded list wins.
            var det = Details.FirstOrDefault(x => x.TYPDET_OD.Equals(type) && x.CODDET_OD.Equals(code));
            return det?.VALTEX_OD;
        }

        /// <summary>
        /// Retrieves a numeric parameter from the loaded operation.
        /// </summary>
        /// <param name="type">Operation parameter group.</param>
        /// <param name="code">Operation parameter code.</param>
        /// <returns>The parameter value or null.</returns>
        public double? GetNumericParameter(string type, string code)
        {
            if (Details == null || Details.Count == 0)
            {
                return null;
            }
            var det = Details.FirstOrDefault(x => x.TYPDET_OD.Equals(type) && x.CODDET_OD.Equals(code));
            // Returns null both when the row is missing and when its numeric value is null.
            return det?.VALNUM_OD;
        }

        /// <summary>
        /// Carge l'entête the l'opération ainsi que ses paramètres.
        /// </summary>
        /// <param name="opCode">Le code de l'opération.</param>
        /// <exception cref="ApplicationException">Si l'opération n'existe pas.</exception>
        public async Task LoadOperation(string opCode)
        {
            // We need to retrieve the operation header
            var opMgr = ManagerFactory.GetManager<IOperationManager>();
            var headerKey = new OperationPk() { Code = opCode };
            var header = await opMgr.GetByCode(dal, headerKey).GetObjectAsync();
            // The check happens before Header is assigned, so when the operation is missing the
            // previously loaded Header and Details stay unchanged.
            if (header is null)
            {
                throw new ApplicationException("L'opération " + opCode + " n'existe pas");
            }

            // Retrieve the details
            Header = header;
            var opDetMgr = ManagerFactory.GetManager<IOperationDetailManager>();
            // The details are loaded after the header, so for a short time Header can belong to
            // the new operation while Details still hold the old one.
            Details = await opDetMgr.GetDetails(dal, opCode);
        }

        /// <summary>
        /// Ajoute la définition d'opération au description de groupe d'opération.
        /// </summary>
        /// <param name="groups">La liste des groupes d'opérations.</param>
        public async Task PopulateWithOperations(IList<OperationGroupInfo> groups)
        {
            // First get a unique list of operations
            // to request
            HashSet<string> opCodes = new HashSet<string>();
            foreach (var group in groups)
            {
                foreach (var content in group.DefinitionOperations)
                {
                    // The HashSet removes duplicates, so an operation shared by several groups is
                    // requested only once.
                    opCodes.Add(content.Code);
                }
            }

            // No operation to query
            if (opCodes == null || opCodes.Count == 0)
            {
                return;
            }

            // Select distinct operations
            var opMgr = ManagerFactory.GetManager<IOperationManager>();
            var opOptions = new FindOptions();
            // A single IN query fetches every operation for all groups, instead of one query per
            // group.
            opOptions.AddCriterion(Criteria.In("CODOPE_OP", opCodes));
            var allOps = (await opMgr.GetAllAsync(dal, opOptions)).MapList<operent, OperationInfo>();

            // Now, populate the group definition with actual
            // operation
            foreach (var group in groups)
            {
                // Operations is replaced, not appended to, so calling this again does not create
                // duplicates.
                group.Operations = new List<OperationInfo>();
                foreach (var content in group.DefinitionOperations)
                {
                    var op = allOps.Where(x => x.Code.Equals(content.Code)).FirstOrDefault();
                    // Codes that have no matching operation are silently skipped, so Operations
                    // can be shorter than DefinitionOperations.
                    if (op is not null)
                    {
                        group.Operations.Add(op);
                    }
                }
            }
        }



    }
}
