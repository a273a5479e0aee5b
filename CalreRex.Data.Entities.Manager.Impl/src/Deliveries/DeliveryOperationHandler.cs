/*
 * Keeps the dal it is given and exposes a Search that takes a papport, passing its IDENTI_PP, the
 * search type and the values on to the Search overload that takes a string identifier.
 * OperationSearchResult carries four strings.
 */
using CalreRex.Data.Entities.Manager.Deliveries;
using CalreRex.Data.Entities.Manager.Impl.Declarative;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Impl.Deliveries
{
    public class OperationSearchResult
    {
        public string Identifier { get; set; }
        public string Operation { get; set; }
        public string OperationType { get; set; }
        public string OperationKind { get; set; }
    }

    public partial class DeliveryOperationHandler
    {
        private ILanteNiaDal dal;

        public DeliveryOperationHandler(ILanteNiaDal dal) => this.dal = dal;

        /// <summary>
        /// A null apport throws here, because IDENTI_PP is read before any search runs.
        /// </summary>
        public OperationSearchResult Search(papport apport, SearchType type, IList<string> searchValues) => Search(apport.IDENTI_PP, type, searchValues);
    }

}
