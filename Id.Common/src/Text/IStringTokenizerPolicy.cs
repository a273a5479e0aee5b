using System;

namespace Id.Common.Text
{
    /// <summary>
    /// How StringTokenizer cuts its string; position is the tokenizer's current index.
    /// </summary>
    public interface IStringTokenizerPolicy : ICloneable
    {
        void Init(string str, ref int position);

        /// <summary>
        /// Returns the next token and moves position past it, or null at the end.
        /// </summary>
        string Parse(string str, ref int position);

        void Reset();
    }
}
