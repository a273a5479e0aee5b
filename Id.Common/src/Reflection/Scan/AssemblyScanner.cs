/*
 * Collects assemblies and one combined type filter, then returns the matching types across all of
 * them. Filters added through FilterTypes are joined with a logical AND into one expression.
 * GetTypes compiles that expression, applies it to each assembly's types, and merges the
 * per-assembly results with Union, so a type is listed only once. Where and Union are deferred, so
 * the filter actually runs when the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Linq.Expressions;
using System.Reflection;
using Id.Common;
using System.Collections;

namespace Id.Common.Reflection.Scan
{
    public class AssemblyScanner
    {
        private IList<Assembly> assembliesToScan;
        private Expression<Func<Type,bool>>? predicate;
        private Action<Type>? action;

        public AssemblyScanner()
        {
            assembliesToScan = new List<Assembly>();
        }

        public AssemblyScanner WithAssembly(Assembly assembly)
        {
            assembliesToScan.Add(assembly);
            return this;
        }

        public AssemblyScanner WithAssemblies(IEnumerable<Assembly> assemblies)
        {
            foreach(var assembly in assemblies)
            {
                assembliesToScan.Add(assembly);
            }

            return this;
        }

        /// <summary>
        /// The first filter is stored as it is, and each later one is merged into it with And, so a
        /// type must pass every filter added.
        /// </summary>
        public AssemblyScanner FilterTypes(Expression<Func<Type, bool>> filter)
        {
            if (predicate == null)
            {
                predicate = filter;
            }
            else
            {
                predicate = predicate.And(filter);
            }

            return this;
        }

        public IEnumerable<Type> GetTypes()
        {
                       
            // This stays null when no assembly was added, so GetTypes then returns null rather
            // than an empty sequence.
            IEnumerable<Type> totalTypes = null!;
                        
            foreach(var assembly in assembliesToScan)
            {
                IEnumerable<Type> assemblyTypes = assembly.GetTypes();

                if (predicate != null)
                {
                    assemblyTypes = assemblyTypes.Where(predicate.Compile());
                }

                totalTypes = totalTypes == null ? assemblyTypes : assemblyTypes.Union(totalTypes);
            }

            return totalTypes;
        }

        public void Scan()
        {
            ArgumentNullException.ThrowIfNull(action, nameof(action));            
            DoAction(GetTypes());
        }

        private void DoAction(IEnumerable<Type> types)
        {
            foreach(var type in types)
            {
                action!(type);
            }
        }
    }
}
