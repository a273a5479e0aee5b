/*
 * Holds the parameters of a find request: paging, a list of criteria, sort instructions, a graph
 * depth and association paths. Where, OrderBy and OrderByDesc return fluent builders that write
 * back into this same instance, while the Add methods append directly. Clone returns a copy with
 * new lists whose elements are still shared with the original.
 */
using System;
using System.Collections.Generic;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;

namespace Id.Common.Query
{
    public class FindOptions : ICloneable
    {
        public PagingOptions? Paging { get; set; }
        /// <summary>
        /// The setter is internal, so code outside the assembly adds criteria through AddCriterion
        /// or the builders, although the list itself stays mutable.
        /// </summary>
        public IList<IQueryCriterion> Criteria { get; internal set; } = new List<IQueryCriterion>();

        public IList<SortInstruction> OrderByFields { get; internal set; } = new List<SortInstruction>();

        public int? GraphDepth { get; set; }

        /// <summary>
        /// Starts as null; AddAssociation creates the list when it is first needed.
        /// </summary>
        public IList<AssociationPath>? Associations { get; internal set; }

        public FindOptions()
        {
            /* Default constructor */
        }

        /// <summary>
        /// The given names are added in ascending order, and further keys come from ThenBy or
        /// ThenByDesc on the returned builder.
        /// </summary>
        public OrderByBuilder OrderBy(params string[] order)
        {
            return new OrderByBuilder(this).ThenBy(order);
        }

        public OrderByBuilder OrderByDesc(params string[] order)
        {
            return new OrderByBuilder(this).ThenByDesc(order);
        }

        /// <summary>
        /// The criteria are added at once; the returned builder only chains further And or Or calls
        /// on this instance.
        /// </summary>
        public CriteriaBuilder Where(params IQueryCriterion[] crit)
        {
            return new CriteriaBuilder(this).And(crit);
        }

        public void AddToOrderBy(params SortInstruction[] order)
        {
            foreach (var o in order)
            {
                OrderByFields.Add(o);
            }
        }

        /// <summary>
        /// Each string becomes an ascending instruction for exactly that field name; a suffix such
        /// as " DESC" is not parsed here, unlike in SortInstruction.CreateFromString.
        /// </summary>
        public void AddToOrderBy(params string[] order)
        {
            foreach (var o in order)
            {
                OrderByFields.Add(new SortInstruction(o));
            }
        }

        /// <summary>
        /// Each tuple holds a field name and a descending flag, so ("name", true) sorts by name in
        /// descending order.
        /// </summary>
        public void AddToOrderBy(params (string, bool)[] order)
        {
            foreach (var o in order)
            {
                OrderByFields.Add(new SortInstruction(o.Item1, o.Item2));
            }
        }

        public void AddCriterion(params IQueryCriterion[] crit)
        {
            foreach (var c in crit)
            {
                Criteria.Add(c);
            }
        }

        public void AddAssociation(params AssociationPath[] assoc)
        {
            Associations ??= new List<AssociationPath>();
            foreach (var a in assoc)
            {
                // Associations is non-null here, having been created above if it was still
                // null.
                Associations!.Add(a);
            }
        }

        /// <summary>
        /// The lists are copied, so adding to the clone's criteria leaves the original unchanged,
        /// but the criterion, sort and path objects are shared; Paging is copied through its own
        /// Clone.
        /// </summary>
        public FindOptions Clone()
        {
            FindOptions clone = new FindOptions { Paging = Paging?.Clone() ?? null};

            if (Criteria != null)
            {
                clone.Criteria = new List<IQueryCriterion>(Criteria);
            }

            if (OrderByFields != null)
            {
                clone.OrderByFields = new List<SortInstruction>(OrderByFields);
            }

            clone.GraphDepth = GraphDepth;
            if (Associations != null)
            {
                clone.Associations = new List<AssociationPath>(Associations);
            }

            return clone;
        }

        /// <inheritdoc />
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
