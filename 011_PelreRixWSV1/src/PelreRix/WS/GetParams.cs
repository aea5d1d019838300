using System;
using System.Collections.Generic;

namespace PelreRix.WS
{
    /// <summary>
    /// GetParams that helps pass get options in.
    /// </summary>
    public class GetParams
    {
        /// <summary>
        /// Allow an empty object to constructed so that saving properties can be done
        /// using the builder design pattern
        /// </summary>
        public GetParams()
        {
        }

        /// <summary>
        /// Initializes a new instance of the GetParams class, copying 
        /// </summary>
        /// <param name="other">The get parameters to make a copy of</param>
        public GetParams(GetParams other)
        {
            // The copy is shallow: Filter, Fields and SortBy are shared with other.
            // BuildQueryParts rewrites Filter in place, so building a query from either copy
            // changes both. A null other throws NullReferenceException.
            this.Filter = other.Filter;
            this.Fields = other.Fields;
            this.StartRow = other.StartRow;
            this.EndRow = other.EndRow;
            this.SortBy = other.SortBy;
        }

        /// <summary>
        /// Initializes a new instance of the GetParams class
        /// </summary>
        /// <param name="filter">SearchFilter</param>
        /// <param name="fields">Get only these fields for all records</param>
        /// <param name="startRow">First row to fetch</param>
        /// <param name="endRow">Last row to fetch</param>
        /// <param name="sortBy">Order to sort response</param>
        public GetParams(SearchFilter filter, HashSet<string> fields, uint? startRow, uint? endRow, IList<SortOrder> sortBy)
        {
            // Any argument may be null, which means that option is not sent.
            this.WithFilter(filter)
                .WithFields(fields)
                .WithStartRow(startRow)
                .WithEndRow(endRow)
                .WithSortBy(sortBy);
        }

        /// <summary>
        /// SearchFilter
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "filter", IsNullable = true, Order = 0)]
        public SearchFilter Filter { get; set; }

        /// <summary>
        /// Get only these fields for all records
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "fields", IsNullable = true, Order = 1)]
        public HashSet<string> Fields { get; set; }

        /// <summary>
        /// First row to fetch (or null if not requested)
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "startRow", IsNullable = true, Order = 2)]
        public uint? StartRow { get; set; }

        /// <summary>
        /// Last row to fetch (or null if not requested)
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "endRow", IsNullable = true, Order = 3)]
        public uint? EndRow { get; set; }

        /// <summary>
        /// Order to sort response
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "sortBy", IsNullable = true, Order = 4)]
        public IList<SortOrder> SortBy { get; set; }

        /// <summary>
        /// Initializes this instance of the GetParams object to use the specified filter.
        /// This allows the repetive call to filter to be skipped (KISS) when only a filter is needed.
        /// </summary>
        /// <param name="filter">Specify the SearchFilter to restrict receiving all objects</param>
        /// <returns>GetParams object as the builder pattern</returns>
        public GetParams WithFilter(SearchFilter filter)
        {
            this.Filter = filter;
            return this;
        }

        /// <summary>
        /// Initializes this instance of the GetParams object to use the specified criterias.
        /// Each entry becomes an equality criteria, and all of them are combined with AND.
        /// </summary>
        /// <param name="map">Specify the criterias using dictionary.</param>
        /// <returns>GetParams object as the builder pattern.</returns>
        public GetParams WithFilter(Dictionary<string, object> map)
        {
            // A null map clears the filter.
            if (map == null)
            {
                this.Filter = null;
            }
            else if (map.Count == 0)
            {
                // An empty map is rejected here; an AND SearchFilter with no criteria would throw
                // anyway.
                throw new InvalidOperationException("Filter is empty");
            }
            else
            {
                // copy to an array
                var criteria = new SearchFilter[map.Count];
                int i = 0;
                foreach (var pair in map)
                {
                    // Each entry becomes "key EQUALS value", with the value passed through
                    // ToString. For example, {name: vol1, size: 10} becomes AND(name equals
                    // "vol1", size equals "10"), in dictionary enumeration order.
                    criteria[i++] = new SearchFilter(pair.Key, SingleOperator.EQUALS, pair.Value);
                }

                this.Filter = new SearchFilter(LogicalOperator.AND, criteria);
            }

            return this;
        }

        /// <summary>
        /// Initializes a new instance of the GetParams class.
        /// If no fields are specified, all fields are fetched. Order is not guaranteed.
        /// </summary>
        /// <param name="fields">Allows specifying specific fields to be returned for any objects</param>
        /// <returns>GetParams object as the builder pattern</returns>
        public GetParams WithFields(HashSet<string> fields)
        {
            this.Fields = fields;
            return this;
        }

        /// <summary>
        /// Initializes a new instance of the GetParams class that will only allow fetching pages.
        /// Useful when no filter is necessary.
        /// </summary>
        /// <remarks>
        /// This method allows one to specify the starting index for records to be returned. What
        /// should happen on edge conditions depends on the target API end point.
        /// </remarks>
        /// <param name="startRow">First row to fetch</param>
        /// <returns>GetParams object as the builder pattern</returns>
        public GetParams WithStartRow(uint? startRow)
        {
            this.StartRow = startRow;
            return this;
        }

        /// <summary>
        /// Initializes a new instance of the GetParams class that will only allow fetching pages.
        /// Useful when no filter is necessary.
        /// </summary>
        /// <remarks>
        /// This method allows one to specify the ending index for records to be returned. What
        /// should happen on edge conditions depends on the target API end point.
        /// </remarks>
        /// <param name="endRow">Last row to fetch</param>
        /// <returns>GetParams object as the builder pattern</returns>
        public GetParams WithEndRow(uint? endRow)
        {
            this.EndRow = endRow;
            return this;
        }

        /// <summary>
        /// Points to a list of sort order fields to sort the result.
        /// </summary>
        /// <param name="sortBy">A list of sort order fields.</param>
        /// <returns>GetParams object as the builder pattern</returns>
        public GetParams WithSortBy(IList<SortOrder> sortBy)
        {
            this.SortBy = sortBy;
            return this;
        }

        /// <summary>
        /// Build the URL parts for the get parameters
        /// </summary>
        /// <returns>A dictionary containing relevant KEY-VALUE pairs.</returns>
        public Dictionary<string, string> BuildQueryParts()
        {
            // For example, StartRow 0, EndRow 20 and Fields {name} give {startRow: "0", endRow:
            // "20", fields: "name"}.
            var queryParts = new Dictionary<string, string>();

            // Checked against null, not zero, so a start row of 0 is still sent.
            if (this.StartRow != null)
                queryParts["startRow"] = this.StartRow.ToString();

            if (this.EndRow != null)
                queryParts["endRow"] = this.EndRow.ToString();

            if (this.Fields != null)
            {
                // Null Fields means all fields, but an empty set is treated as an error instead of
                // being sent as an empty list.
                if (this.Fields.Count == 0)
                {
                    throw new GroupMgmtClientException("No fields specified");
                }

                // HashSet order is not defined, so {"name","size"} may be joined as "name,size" or
                // "size,name".
                queryParts["fields"] = string.Join(StringConstants.STR_COMMA, this.Fields);
            }

            // filter client object fields and collapse to simple key-value pairs
            if (this.Filter != null)
            {
                // Must run before AsSimpleMap, which otherwise throws InvalidOperationException.
                // It also rewrites the caller's filter in place; a repeated call does not wrap it
                // again.
                this.Filter.PrepareForPost();

                Dictionary<string, string> filter = this.Filter.AsSimpleMap();

                // A filter that is not an AND of EQUALS terms gives null here, and then no filter
                // keys are added.
                if (filter != null) 
                {
                    // Filter keys are written after startRow, endRow and fields, so a filter on a
                    // field with one of those names overwrites that entry. The sortBy entry
                    // written next can overwrite a filter key named sortBy.
                    PrepareUrlFilter(filter, queryParts);
                }
            }

            if (this.SortBy != null)
            {
                // Each SortOrder prints as "field" or "-field". For example, [name ascending, size
                // descending] gives "name,-size", and an empty list gives "".
                queryParts[ "sortBy" ] = string.Join( StringConstants.STR_COMMA, this.SortBy );
            }

            return queryParts;
        }

        /// <summary>
        /// Copies the filter Key/Value pairs to the query parts dictionary.
        /// </summary>
        /// <param name="filter">Key and Value pairs.</param>
        /// <param name="queryParts">Destination for the Key/Value pairs.</param>
        private static void PrepareUrlFilter(Dictionary<string, string> filter, Dictionary<string, string> queryParts)
        {
            foreach (var item in filter)
            {
                if (item.Value == null)
                {
                    // A null value comes from an EQUALS criterion built with a null value; it is
                    // rejected rather than sent.
                    throw new GroupMgmtClientException(string.Format("Null value for filter key {0}", item.Key));
                }

                queryParts[item.Key] = item.Value;
            }
        }
    }
}
