using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PelreRix.WS
{
    /// <summary>
    /// SearchFilter for Get client functions.
    /// Modeled rather closely from smartclient's JSON/XML format:
    /// http://www.smartclient.com/smartgwt/javadoc/com/smartgwt/client/types/package-summary.html Search for filter.
    /// Serializes into:
    /// {
    ///   _constructor: "AdvancedCriteria"
    ///   fieldName: &lt;serverSideFieldName&gt;,
    ///   operator: &lt;oneOfValuesAbove&gt;,
    ///   value: &lt;someValue&gt;
    ///   criteria: [
    ///       {fieldName:..., operator:..., value:...},
    ///       {fieldName:..., operator:..., value:...}
    ///   ]
    /// }
    /// </summary>
    [Serializable]
    public class SearchFilter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [XmlElement(ElementName = "_constructor", IsNullable = true, Order = 0)]
        public string Constructor { get; set; }

        /// <summary>
        /// FieldName as key 
        /// </summary>
        [XmlElement(ElementName = "fieldName", IsNullable = true, Order = 1)]
        public string FieldName { get; set; }

        /// <summary>
        /// Operator to link name and value
        /// </summary>
        [XmlElement(ElementName = "operator", IsNullable = true, Order = 2)]
        public string Operator { get; set; }

        /// <summary>
        /// Value for the field name
        /// </summary>
        [XmlElement(ElementName = "value", IsNullable = true, Order = 3)]
        public string Value { get; set; }

        /// <summary>
        /// Criteria including other sub filter object
        /// </summary>
        [XmlElement(ElementName = "criteria", IsNullable = true, Order = 4)]
        public SearchFilter[] Criteria { get; set; }

        /// <summary>
        /// Single map for the simple criteria... more of a hack as we normally tokenize/extract XML from the properties.
        /// This type of XML could be cleaner but it will be used only for QUERY PARAMS though.
        /// </summary>
        private Dictionary<string, string> SimpleMap;

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">others filter object</param>
        private SearchFilter(SearchFilter other)
        {
            // Only the leaf fields are copied; Criteria and Constructor are left null, so the copy
            // can sit as a plain child under a new AND node.
            this.FieldName = other.FieldName;
            this.Operator = other.Operator;
            this.Value = other.Value;
        }

        /// <summary>
        /// For a logical operator (for example AND ...criteria OR ...criteria, the criteria must be the structures of how to eval)
        /// </summary>
        /// <param name="Operator">Logical operator</param>
        /// <param name="criteria">Array of criteria</param>
        public SearchFilter(LogicalOperator Operator, SearchFilter[] criteria)
        {
            // The List overload turns a null list into a null array, so it is rejected here too.
            if ((criteria == null || criteria.Length == 0))
            {
                throw new GroupMgmtClientException("A SearchFilter with a logical operator must be given criteria.");
            }
            
            this.Operator = EnumHelper.GetPropertyName(Operator);
            this.Criteria = criteria;
        }

        /// <summary>
        /// For a logical operator (for example AND ...criteria OR ...criteria, the criteria must be the structures of how to eval)
        /// </summary>
        /// <param name="Operator">Logical operator.</param>
        /// <param name="criteria">List of criteria.</param>
        public SearchFilter(LogicalOperator Operator, List<SearchFilter> criteria)
            : this(Operator, criteria == null ? null : criteria.ToArray())
        {
        }

        /// <summary>
        /// For a single operator (fieldname operator value)
        /// </summary>
        /// <param name="fieldName">Field name for filter.</param>
        /// <param name="Operator">Operator for conditional action.</param>
        /// <param name="value">Value to compare against.</param>
        public SearchFilter(string fieldName, SingleOperator Operator, object value)
        {
            this.FieldName = fieldName;
            this.Operator = EnumHelper.GetPropertyName(Operator);
            // Null stays null and is later rejected when building query parts. Other values keep
            // their own ToString text; for example, an int 10 becomes "10".
            this.Value = value == null ? null : value.ToString();
        }

        /// <summary>
        /// Checks if this search filter may be represented as a simple mapping of table/column to value
        /// The top-level object with obviously have no table/column, there is no "=" operator, rather
        /// a list of criteria; children with table/column will have an "=" operator, and no criteria.
        /// 
        /// This method must be called first on the top-level object before each request (to preprocess
        /// the filter), and only the top-level object may be tested with the "as..." methods.
        /// </summary>
        public void PrepareForPost()
        {
            // A non-null Constructor is what marks the object as prepared; AsSimpleMap checks for
            // it.
            this.Constructor = "AdvancedCriteria";

            if (this.Criteria == null)
            {
                // A lone leaf is moved under an AND of one copy of itself, so the top level always
                // has criteria. For example, (name EQUALS vol1) becomes AND[(name EQUALS vol1)].
                this.Criteria = new[] { new SearchFilter(this) };
                this.Operator = EnumHelper.GetPropertyName(LogicalOperator.AND);
                this.FieldName = null;
                this.Value = null;
            }

            // The map is computed only here, so later edits to the tree are not reflected until
            // PrepareForPost runs again.
            this.SimpleMap = this.MakeSimpleMap();
        }

        /// <summary>
        /// Convert to single filter.
        /// </summary>
        /// <returns>Dictionary of the filter result.</returns>
        /// <exception cref="InvalidOperationException">If requesting a simple map BEFORE calling PrepareForPost()</exception>
        public Dictionary<string, string> AsSimpleMap()
        {
            // Children never have Constructor set, so only the prepared top-level object passes.
            if (Constructor == null)
            {
                throw new InvalidOperationException("Should be called only on the top level filter, and only after prepareForPost");
            }

            return this.SimpleMap;
        }

        /// <summary>
        /// Check if this single criteria is a generally true comparison statement (FIELD OP VALUE)
        /// </summary>
        /// <returns>Dictionary of simple map</returns>
        private Dictionary<string, string> MakeSimpleMap()
        {
            if (this.Criteria == null)
            {
                // Only EQUALS leaves can be flattened; any other operator makes the whole tree
                // non-simple.
                if (!EnumHelper.GetPropertyName(SingleOperator.EQUALS).Equals(this.Operator))
                {
                    return null;
                }

                // A null FieldName makes this dictionary initializer throw ArgumentNullException.
                return new Dictionary<string, string> { { this.FieldName, this.Value } };
            }
            
            // Only AND nodes can be flattened into one map; OR cannot be expressed as plain
            // key/value pairs.
            if (!EnumHelper.GetPropertyName(LogicalOperator.AND).Equals(this.Operator))
            {
                return null;
            }

            var combined = new Dictionary<string, string>();
            foreach (var child in Criteria)
            {
                var childSimpleMap = child.MakeSimpleMap();
                if (childSimpleMap == null)
                {
                    // One non-simple child makes the whole tree non-simple.
                    return null;
                }

                // ToDictionary throws ArgumentException on a duplicate key, so AND[(size EQUALS
                // 1), (size EQUALS 2)] throws here during PrepareForPost.
                combined = combined.Concat(childSimpleMap).ToDictionary(x => x.Key, x => x.Value);
            }

            return combined;
        }
    }
}
