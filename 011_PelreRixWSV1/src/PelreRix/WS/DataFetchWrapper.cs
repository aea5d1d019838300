using System;
using System.Xml.Serialization;

namespace PelreRix.WS
{
    /// <summary>
    /// Wrapper for serializing DataFetch objects
    /// </summary>
    /// <typeparam name="T">Parameter object type.</typeparam>
    [Serializable]
    public sealed class DataFetchWrapper<T>
    {
        /// <summary>
        /// Operation type
        /// </summary>
        private static readonly string DefaultOperationType = "fetch";

        /// <summary>
        /// Initializes a new instance of the DataFetchWrapper class with default values
        /// </summary>
        /// <param name="data">Object to wrap.</param>
        public DataFetchWrapper(T data)
        {
            // StartRow and EndRow stay null here, so both bounds are sent as null and, per the
            // parameter docs, the server picks the page.
            this._data = data;
            // Both constructors set "fetch"; the setter is public, so a caller may change it after
            // construction.
            this.OperationType = DefaultOperationType;
        }
        
        /// <summary>
        /// Initializes a new instance of the DataFetchWrapper class, requesting a page.
        /// Each page normally has a fixed number of rows, but may have fewer.
        /// Once a response has been received, the results in startRow and endRow
        /// can be used to determine whether there are more pages, and how to request
        /// them.
        /// </summary>
        /// <param name="data">Object to wrap.</param>
        /// <param name="startRow">
        /// The first requested row of the set.
        /// This is an optional argument, specifying nothing requests the first page.
        /// </param>
        /// <param name="endRow">
        /// The last requested row of the set.
        /// This is an optional argument, specifying nothing requests the last page.
        /// </param>
        public DataFetchWrapper(T data, uint? startRow, uint? endRow)
        {
            this._data = data;
            // The bounds are stored as given with no ordering or range check; null means that
            // bound is not requested.
            this.StartRow = startRow;
            this.EndRow = endRow;
            this.OperationType = DefaultOperationType;
        }

        /// <summary>
        /// Data to be wrapped
        /// </summary>
        private T _data;

        /// <summary>
        /// Gets or sets the wrapped object.
        /// </summary>
        [XmlElement(ElementName = "data", IsNullable = true, Order = 0)]
        public T Data
        {
            // Data is serialized first (Order 0). XmlSerializer requires every element member to
            // carry an Order once one does, so any new property needs one too.
            get { return this._data; }
            set { this._data = value; }
        }

        /// <summary>
        /// Gets or sets the first row of the requested page (null to start with the first page).
        /// </summary>
        [XmlElement(ElementName = "startRow", IsNullable = true, Order = 1)]
        public uint? StartRow { get; set; }

        /// <summary>
        /// Gets or sets the row after the last row of the requested page (null to request the last page).
        /// </summary>
        [XmlElement(ElementName = "endRow", IsNullable = true, Order = 2)]
        public uint? EndRow { get; set; }

        /// <summary>
        /// Gets or sets the kind of data fetch operation.
        /// </summary>
        [XmlElement(ElementName = "operationType", IsNullable = true, Order = 3)]
        public string OperationType { get; set; }
    }
}
