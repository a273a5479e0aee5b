using System;

namespace Id.Common.Condition
{
    /// <summary>
    /// Can be used to check an "unsafe cast" converted value
    /// </summary>
    /// <since>1.14.0 (.NET)</since>
    public class EnumValidity<T> : AbstractEvaluable<T> where T : Enum
    {
        public EnumValidity() { }

        /// <summary>
        /// Enum.IsDefined tests only single named values. A combination of flags such as A|B is
        /// false unless it has its own name.
        /// </summary>
        public override bool Evaluate(T obj)
        {
            bool result = false;
            if (obj != null)
            {
                if (Enum.IsDefined(typeof(T), obj))
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
