/*
 * Fluent front end for AssemblyScanner. Each method either adds an assembly to the one scanner it
 * owns or adds one type filter to it, and then returns the builder for chaining. Because every
 * filter goes through FilterTypes, all chosen conditions must hold together. For example,
 * OfType<T>() plus ConcreteClasses() keeps only non-abstract, non-generic classes assignable to T.
 * GetScanner hands out that same scanner instance, so builder calls made afterwards still change
 * it.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Metadata;

namespace Id.Common.Reflection.Scan
{   
    public class AssemblyScannerBuilder
    {        
        private readonly AssemblyScanner scanner = new AssemblyScanner();

        public AssemblyScannerBuilder FromAssembly(Assembly assembly)
        {
            scanner.WithAssembly(assembly);
            return this;
        }

        public AssemblyScannerBuilder FromAssemblyOfType<T>()
        {
            scanner.WithAssembly(typeof(T).Assembly);
            return this;
        }

        public AssemblyScannerBuilder OfType<T>()
        {
            scanner.FilterTypes(t => t.IsAssignableTo(typeof(T)));
            return this;
        }

        public AssemblyScannerBuilder OfType(Type type)
        {
            scanner.FilterTypes(t => t.IsAssignableTo(type));
            return this;
        }

        public AssemblyScannerBuilder OfAnyType(params Type[] types)
        {
            scanner.FilterTypes(t => t.IsAssignableTo(types));
            return this;
        }

        public AssemblyScannerBuilder InNamespaces(params string[] namespaces)
        {
            scanner.FilterTypes(t => t.IsInNamespaces(namespaces));
            return this;
        }

        /// <summary>
        /// For a type in the global namespace, Namespace is null, and that null is passed on as the
        /// namespace entry.
        /// </summary>
        public AssemblyScannerBuilder InNamespaceOf<T>()
        {
            return InNamespaces(typeof(T).Namespace!);
        }

        public AssemblyScannerBuilder NotInNamespaces(params string[] namespaces)
        {
            scanner.FilterTypes(t => !t.IsInNamespaces(namespaces));
            return this;
        }

        public AssemblyScannerBuilder NotInNamespaceOf<T>()
        {
            return NotInNamespaces(typeof(T).Namespace!);
        }

        public AssemblyScannerBuilder WithAttribute<Attr>() where Attr:Attribute
        {
            // The true argument makes the attribute count when it is declared on a base class as
            // well.
            scanner.FilterTypes(t => t.IsDefined(typeof(Attr), true));
            return this;
        }

        public AssemblyScannerBuilder WithoutAttribute<Attr>() where Attr:Attribute
        {
            scanner.FilterTypes(t => !t.IsDefined(typeof(Attr), true));
            return this;
        }

        public AssemblyScannerBuilder WithCustomFilter(Expression<Func<Type, bool>> customFilter)
        {
            scanner.FilterTypes(customFilter);
            return this;
        }

        public AssemblyScannerBuilder ConcreteClasses()
        {
            // IsGenericType excludes both open and closed generic classes, and static classes are
            // abstract in metadata, so they are excluded too.
            scanner.FilterTypes(t => t.IsClass && !t.IsInterface && !t.IsAbstract && !t.IsGenericType);
            return this;
        }

        public AssemblyScanner GetScanner()
        {
            return scanner;
        }        
    }
}
