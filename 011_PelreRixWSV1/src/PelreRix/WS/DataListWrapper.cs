using System;
using System.Collections.Generic;

namespace PelreRix.WS
{
    /// <summary>
    /// DataListWrapper object
    /// </summary>
    /// <typeparam name="T">Specific type of Data List (for easy deserialization and out of web).</typeparam>
    public sealed class DataListWrapper<T> where T : GroupMgmtObject, new()
    {
        /// <summary>
        /// Backing for Data
        /// </summary>
        private List<T> _data;

        /// <summary>
        /// Gets or sets the data for this wrapper.
        /// </summary>
        public List<T> Data
        {
            // Never returns null: an unset list yields a fresh empty list on each read, so items
            // added to that returned list are not kept.
            get { return this._data != null ? this._data : new List<T>(); }
            set { this._data = value; }
        }

        /// <summary>
        /// Gets or sets the requested page's first row
        /// </summary>
        public UInt32 StartRow { set; get; }

        /// <summary>
        /// Gets or sets the requested page's last row
        /// </summary>
        public UInt32 EndRow { get; set; }

        /// <summary>
        /// If (partial) paging is supported, then this is the total number of rows originally expected (prior to any server side filtering)
        /// </summary>
        public UInt32 TotalRows { get; set; }

        /// <summary>
        /// Immutability
        /// </summary>
        public void SetImmutable()
        {
            // Always true because the getter never returns null; an unset list is stored here as
            // an empty list.
            if ((this.Data != null))
            {
                // Replaces the stored list with a new copy, so later changes to the list the
                // caller passed in no longer reach this wrapper.
                this.Data = new List<T>(this.Data.AsReadOnly());
                foreach (T item in this.Data)
                {
                    // Items are shared with the caller's original list, so they become immutable
                    // there too.
                    item.SetImmutable();
                }
            }
        }

        /// <summary>
        /// Set the fields of the contained data objects, recording which fields were populated
        /// </summary>
        /// <param name="fields">Set the fields of the contained data objects</param>
        public void SetFields(HashSet<string> fields)
        {
            if ((this.Data != null))
            {
                foreach (T item in this.Data)
                {
                    // The same set instance is handed to every item.
                    item.SetPopulatedFields(fields);
                }
            }
        }
    }
}
