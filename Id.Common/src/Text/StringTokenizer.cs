/*
 * Walks a string token by token, keeping the cursor in current and passing it by ref to a policy
 * that decides where each token ends. The constructor and Reset call the policy's Init so it can
 * place the cursor before the first token. GetNextToken and the enumerator then move that same
 * cursor until it reaches the end of BaseString. CountTokens runs a cloned policy on its own
 * cursor, leaving the live scan where it was.
 */
using System.Collections.Generic;
using System.Collections;

namespace Id.Common.Text
{
    public sealed class StringTokenizer : IEnumerable<string>
    {
        /// <summary>
        /// Shared by GetNextToken, IsFinished and the enumerator, so a token taken by one is not
        /// seen again by another.
        /// </summary>
        private int current;
        public string BaseString { get; private set; }
        public IStringTokenizerPolicy Policy { get; private set; }

        /// <exception cref="ArgumentException"/>
        public StringTokenizer(string str) :
            this(str, new CharSeparator()) { }

        /// <exception cref="ArgumentNullException"/>
        public StringTokenizer(string str, IStringTokenizerPolicy pol)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str", "String must not be null");
            }
            if (pol == null)
            {
                throw new ArgumentNullException("pol", "Policy is expected not to be null");
            }
            this.BaseString = str;
            this.Policy = pol;
            current = 0;
            Policy.Init(str, ref current);
        }

        public bool IsFinished()
        {
            return (current >= BaseString.Length);
        }

        public string GetNextToken()
        {
            return Policy.Parse(BaseString, ref current);
        }

        public uint CountTokens()
        {
            var tmpPolicy = (IStringTokenizerPolicy)(Policy.Clone());
            uint result = 0;
            int ptr = 0;
            // Resetting the clone makes a policy copied mid-scan, such as an OffsetSeparator part
            // way through its widths, count from the start of the string.
            tmpPolicy.Reset();
            tmpPolicy.Init(BaseString, ref ptr);
            while (tmpPolicy.Parse(BaseString, ref ptr) != null)
            {
                ++result;
            }

            return result;
        }

        public void Reset()
        {
            current = 0;
            // Puts both the cursor and the policy's own state back to the start before Init places
            // the cursor again.
            Policy.Reset();
            Policy.Init(BaseString, ref current);
        }

        public void Reset(string str)
        {
            if (str == null)
            {
                throw new ArgumentNullException("str", "String must not be null");
            }
            BaseString = str;
            Reset();
        }

        public IEnumerator<string> GetEnumerator()
        {
            // Reads the live cursor, so enumerating a second time without Reset yields nothing.
            while (!IsFinished())
            {
                yield return GetNextToken();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
