/*
 * Models a dotted path of association names as an ordered list that grows and shrinks like a
 * stack, prints as a dot-joined string and compares by value. Equals and GetHashCode both walk
 * Path element by element, so two paths with the same names in the same order match and hash
 * alike. StartsWith tests whether another path is a prefix of this one, and it reads both lists by
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Id.Common.Query
{
    public class AssociationPath
    {
        /// <summary>
        /// Settable, so assigning a new list replaces the whole path that every other method reads.
        /// </summary>
        public IList<string> Path { get; set; }

        public AssociationPath()
        {
            Path = new List<string>();
        }

        /// <summary>
        /// Each argument becomes one level, in the given order; new AssociationPath("a", "b") has
        /// depth 2.
        /// </summary>
        public AssociationPath(params string[] component)
        {
            Path = new List<string>();
            foreach (string part in component)
            {
                Push(part);
            }
        }

        public void Push(string assoc)
        {
            Path.Add(assoc);
        }

        /// <summary>
        /// On an empty path this does nothing instead of throwing.
        /// </summary>
        public void Pop()
        {
            if (Path.Count > 0)
            {
                int last = Path.Count - 1;
                Path.RemoveAt(last);
            }
        }

        public int GetDepth()
        {
            return Path.Count;
        }

        /// <summary>
        /// The separator is empty before the first name and "." after it, so ["a", "b", "c"] gives
        /// "a.b.c" with no leading dot, and an empty path gives an empty string.
        /// </summary>
        public string GetCompletePath()
        {
            var pathBuilder = new StringBuilder();
            string separator = "";
            foreach (string p in Path)
            {
                pathBuilder.Append(separator).Append(p);
                separator = ".";
            }
            return pathBuilder.ToString();
        }

        public override string ToString()
        {
            return GetCompletePath();
        }

        public override bool Equals(object? obj)
        {
            if (obj is AssociationPath cpath)
            {
                return Path.SequenceEqual(cpath.Path);
            }
            // Any object that is not an AssociationPath falls back to reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The hash depends on the order of the names, and a null name counts as 0; unchecked
            // lets the value wrap instead of throwing on overflow.
            int hash = 17;
            foreach (string p in Path)
            {
                hash = unchecked(hash * 31 + (p?.GetHashCode() ?? 0));
            }
            return hash;
        }

        /// <summary>
        /// For this path "a.b.c", the path "a.b" gives true, "a.c" gives false, and an empty path
        /// always gives true.
        /// </summary>
        public bool StartsWith(AssociationPath CurrentPath)
        {
            if (CurrentPath.GetDepth() > GetDepth())
            {
                // if self is smaller than the other path is not a son
                return false;
            }
            // The depth check above keeps Path[i] in range for every index of the shorter path.
            for (int i = 0; i < CurrentPath.Path.Count; i++)
            {
                if (!string.Equals(CurrentPath.Path[i], Path[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
