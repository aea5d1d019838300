using System.Collections.Generic;

namespace PelreRix.WS 
{
    /// <summary>
    /// DataWrapper object (Due to the way JSON is used, T and data will often be types of GroupMgmtObject.
    /// This is only true for deserialization though. For serialization, they will be Dictionaries.
    /// </summary>
    public sealed class DataWrapper<T> where T : GroupMgmtObject, new()
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public DataWrapper()
        {
        }

        /// <summary>
        /// Convenient constructor
        /// </summary>
        /// <param name="data">Data to wrap</param>
        public DataWrapper(T data)
        {
            // Null data is allowed; SetImmutable and SetFields then do nothing.
            this.data = data;
        }

        /// <summary>
        /// Get or sets data specifically for Json deserialization.
        /// </summary>
        public T data { set; get; }

        #region Immutability and fields

        /// <summary>
        /// Make the this object immutable (that subsequent property and array sets will throw exceptions.
        /// This object and all nested objects will be affected)
        /// </summary>
        public void SetImmutable()
        {
            if ((data != null))
            {
                // Immutability reaches further only as far as the contained object's own
                // SetImmutable goes.
                data.SetImmutable();
            }
        }

        /// <summary>
        /// Saves the given set of populatedFields in the contained data
        /// </summary>
        /// <param name="fields">The fields that were populated (and should be converted to JSON)</param>
        public void SetFields(HashSet<string> fields)
        {
            if ((data != null))
            {
                // The fields set is passed through unchecked, null included.
                data.SetPopulatedFields(fields);
            }
        }

        #endregion
    }
}
