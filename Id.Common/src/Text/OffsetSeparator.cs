/*
 * Cuts a string into fixed-width slices, taking the widths in turn from an offsets list, with
 * currentOffset holding the index of the next width. When cyclic is set the list repeats until the
 * string runs out; otherwise scanning ends after the last width. partialLast decides whether a
 * final slice shorter than its width is returned or dropped. Example: widths {2,3}, cyclic, on
 * "abcdefg" give "ab", "cde", "fg".
 */
using System;
using System.Collections.Generic;

namespace Id.Common.Text
{
    using Math = System.Math;

    public class OffsetSeparator : IStringTokenizerPolicy
    {
        private IList<int> offsets;
        private bool cyclic;
        private bool partialLast;
        private int currentOffset;

        /// <summary>
        /// One character per token, repeating until the end.
        /// </summary>
        public  OffsetSeparator() :
            this(new int[]{ 1 }) {}

        public OffsetSeparator(IEnumerable<int> offsets) :
            this(offsets, true, true) {}

        /// <summary>
        /// Can throw ArgumentOutOfRangeException.
        /// </summary>
        public OffsetSeparator(IEnumerable<int> offsets, bool cyclic, bool partialLast)
        {
            // Copies the widths, so later changes to the passed sequence do not reach this
            // separator.
            this.offsets = new List<int>(offsets);
            if (this.offsets.Count == 0)
            {
                throw new ArgumentException("Offsets list cannot be empty");
            }

            foreach (int o in this.offsets)
            {
                // A zero width passes this check; it yields an empty token without moving
                // position.
                if (o < 0)
                {
                    throw new ArgumentOutOfRangeException("offsets", "An offset cannot be negative");
                }
            }

            this.cyclic = cyclic;
            this.partialLast = partialLast;
            this.currentOffset = 0;
        }

        public virtual void Init(string str, ref int position) {}

        public virtual string Parse(string str, ref int position)
        {
            if ((position >= str.Length) || (offsets.Count == 0))
            {
                return null;
            }

            // A non-cyclic scan that has used every width jumps to the end and returns null, so
            // the tokenizer sees it as finished.
            if (currentOffset == offsets.Count)
            {
                if (cyclic)
                {
                    currentOffset = 0;
                }
                else
                {
                    position = str.Length;
                    return null;
                }
            }

            var left = position;
            var right = Math.Min(position + offsets[currentOffset], str.Length);
            var len = right - left;

            // With partialLast off, a short final slice is dropped and the scan ends; for example,
            // width 3 with only "ab" left returns null.
            if ((len < offsets[currentOffset]) && (!partialLast))
            {
                position = str.Length;
                return null;
            }

            var result = str.Substring(left, len);
            position = right;
            ++currentOffset;

            // After the last width of a non-cyclic list, moving to the end stops the tokenizer
            // even if characters remain.
            if ((!cyclic) && (currentOffset >= offsets.Count))
            {
                position = str.Length;
            }

            // Compares the next width with what remains. When the width is larger, position
            // moves to the end so IsFinished turns true now.
            if (!partialLast)
            {
                // Wraps to the first width when cyclic, so the check tests the width the next call
                // would use. Example: widths {2,3}, partialLast off, "abcdef": after "ab" and
                // "cde" one character is left, the next width 2 exceeds it, and "f" is dropped.
                var nextOffset = currentOffset;
                if ((nextOffset >= offsets.Count) && cyclic)
                {
                    nextOffset = 0;
                }
                if ((nextOffset < offsets.Count) && (offsets[nextOffset] > (str.Length - position)))
                {
                    position = str.Length;
                }
            }
            return result;
        }

        public virtual void Reset()
        {
            // Only the width index goes back; the tokenizer resets the position itself.
            currentOffset = 0;
        }

        /// <summary>
        /// Keeps currentOffset so the copy continues with the same width; the constructor copies
        /// the list again.
        /// </summary>
        public virtual object Clone()
        {
            return new OffsetSeparator(offsets, cyclic, partialLast)
            {
                currentOffset = this.currentOffset
            };
        }
    }
}
