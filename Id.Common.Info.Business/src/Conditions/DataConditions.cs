/*
 * Accepts a string only when every character is in a fixed allowed set; CheckCode returns a new
 * checker for this.
 */
using Id.Common.Condition;
using System;

namespace Id.Common.Info.Business.Conditions
{
	public static class DataConditions
	{
		public static CodeCheckerCondition CheckCode()
		{
			return new CodeCheckerCondition();
		}

	}



	public class CodeCheckerCondition : AbstractStringCheck
	{
		private static readonly char[] AcceptedChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_-/#$".ToCharArray();



		protected override bool DoEvaluation(string str)
		{
			foreach (char c in str.ToCharArray())
			{
				// The match is case-sensitive, so "ab" fails while "AB" passes, and an empty
				// string returns true.
				if (!MemoryExtensions.Contains<char>(AcceptedChars, c))
				{
					return false;
				}
			}
			return true;
		}
	}
}
