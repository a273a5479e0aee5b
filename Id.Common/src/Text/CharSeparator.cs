/*
 * Splits a string into tokens at any character from a delimiter set, as a policy that a tokenizer
 * drives through a position passed by ref. Init places the cursor once before the first token.
 * Each Parse call returns one token and moves the position past it. When delimiters are not
 * returned, runs of delimiters are skipped before and after every token, so an empty token never
 * comes back. When they are returned, each delimiter character comes back as its own one-character
 * token.
 */
using System;

namespace Id.Common.Text
{
    public class CharSeparator : IStringTokenizerPolicy
    {
        /// <summary>
        /// Space, newline, tab, carriage return and form feed.
        /// </summary>
        public static readonly string DefaultDelimiters = " \n\t\r\f";

        private string delimiters;
        private bool returnDelimiters;

        public  CharSeparator() :
            this(DefaultDelimiters) {}

        public  CharSeparator(string delims) :
            this(delims, false) {}

        public  CharSeparator(bool retDelims) :
            this(DefaultDelimiters, retDelims) {}

        public  CharSeparator(string delims, bool retDelims)
        {
            this.delimiters = delims;
            this.returnDelimiters = retDelims;
        }

        public virtual void Init(string str, ref int position)
        {
            if ((position < str.Length) && !returnDelimiters)
            {
                SkipDelimiters(str, ref position);
            }
        }

        /// <summary>
        /// With delimiter ",": returning delimiters, "a,b" yields "a", ",", "b", then null; not
        /// returning them, ",a,,b," yields "a", "b", then null.
        /// </summary>
        public virtual string Parse(string str, ref int position)
        {
            if (position >= str.Length)
            {
                return null;
            }
            if (!returnDelimiters)
            {
                SkipDelimiters(str, ref position);
            }

            if (position >= str.Length)
            {
                return null;
            }

            int nextBorder = str.IndexOfAny(delimiters.ToCharArray(), position);
            if (nextBorder >= position)
            {
                // A delimiter right at position becomes a one-character token. Without this step
                // the slice would be empty and the position would never move.
                if (returnDelimiters &&
                    (nextBorder == position) &&
                    (nextBorder < str.Length))
                {
                    ++nextBorder;
                }
            }
            else
            {
                nextBorder = str.Length;
            }

            string result = null;
            if (nextBorder >= str.Length)
            {
                result = str.Substring(position);
                position = str.Length;
            }
            else
            {
                result = str.Substring(position, nextBorder - position);
                position = nextBorder;
                // Skipping trailing delimiters lets position reach the end right after the last
                // token, so a caller testing for the end stops instead of asking again and getting
                // null.
                if (!returnDelimiters)
                {
                    SkipDelimiters(str, ref position);
                }
            }

            return result;
        }

        /// <summary>
        /// Nothing to clear, since the separator keeps no state between calls.
        /// </summary>
        public virtual void Reset() {}

        protected void SkipDelimiters(string str, ref int position)
        {
            while ((position < str.Length) && (delimiters.IndexOf(str[position]) >= 0))
            {
                ++position;
            }
        }

        /// <summary>
        /// The only fields are a string and a bool, so the shallow copy shares nothing that can
        /// change.
        /// </summary>
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
