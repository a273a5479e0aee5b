/*
 * Supports mappers that either update an existing target or build a new one. IsUpdate is fixed in
 * the constructor from whether the context is an UpdateMappingContext for TargetType. The value
 * getters keep the original when updating and use defaults when creating.
 */
using System;
using Id.Common.Factory;

namespace Id.Common.Mapping
{
    public class UpdateMappingHelper<TargetType>
    {
        private IMappingContext context;

        public bool IsUpdate { get; private set; }

        public UpdateMappingHelper(IMappingContext context)
        {
            this.context = context;

            if (context == null)
            {
                IsUpdate = false;
                return;
            }

            // A null context, or one for another type argument, counts as creation.
            if (context is UpdateMappingContext<TargetType>)
            {
                IsUpdate = true;
            }
            else
            {
                IsUpdate = false;
            }
        }

        /// <summary>
        /// Returns the object carried by an update context, or otherwise a new one from
        /// SimpleFactory.
        /// </summary>
        public TargetType GetResultForUpdate()
        {
            TargetType target;

            if ((context != null) && (context is UpdateMappingContext<TargetType>))
            {
                target = (context as UpdateMappingContext<TargetType>).Data;
            }
            else
            {
                target = new SimpleFactory<TargetType>().Create();
            }

            return target;
        }

        // FIELDS

        public T GetValue<T>(T original, Nullable<T> newValue) where T : struct
        {
            // A null newValue keeps original when updating but gives default(T) when creating, for
            // example 0 for int.
            return IsUpdate ? (newValue.HasValue ? newValue.Value : original) : (newValue.HasValue ? newValue.Value : default(T));
        }

        public string GetDateValue(string original, Nullable<DateTime> newValue)
        {
            return IsUpdate ? (newValue.HasValue ? MappingTools.ToDateString(newValue) : original) : MappingTools.ToDateString(newValue);
        }

        public string GetStringValue(string original, string newValue)
        {
            return IsUpdate ? (newValue != null ? MappingTools.HandleString(newValue) : original) : MappingTools.HandleString(newValue);
        }

        public string GetBooleanValue(string original, Nullable<bool> newValue, bool defaultValue=false)
        {
            // When creating, a missing newValue is replaced by defaultValue before conversion, so
            // original is ignored.
            return IsUpdate ? (newValue.HasValue ? MappingTools.BoolToString(newValue.Value) : original) : MappingTools.BoolToString(!newValue.HasValue ? defaultValue : newValue.Value);
        }

        public bool GetBooleanValue(bool original, Nullable<bool> newValue, bool defaultValue = false)
        {
            // Example: a null newValue gives original when updating and defaultValue when
            // creating; a set newValue wins in both cases.
            return IsUpdate ? newValue.GetValueOrDefault(original) : newValue.GetValueOrDefault(defaultValue);
        }
    }
}
