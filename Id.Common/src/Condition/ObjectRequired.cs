namespace Id.Common.Condition
{
    /// <summary>
    ///<p>class that can be used to check if an object is required</p>
    ///<p>simple ! means that the object must not be null (nor an empty string)</p>
    /// </summary>
    /// <since>1.0</since>
    public class ObjectRequired<T> : AbstractEvaluable<T>
    {
        public ObjectRequired() { }

        public override bool Evaluate(T obj)
        {
            bool result = false;
            if (obj != null)
            {
                // Strings get one more rule: length 0 counts as missing.
                if (obj is string objAsStr)
                {
                    result = objAsStr.Length > 0;
                }
                else
                {
                    // Every other non-null value, including 0 or false, counts as present.
                    result = true;
                }
            }
            return result;
        }
    }
}
