namespace PelreRix.WS
{
    /// <summary>
    /// Used for filter field name/value pair conjunction.
    /// </summary>
    public class SortOrder 
    {
        /// <summary>
        /// Gets or private sets field name for the object.
        /// </summary>
        public string Field { get; private set; }

        /// <summary>
        /// Gets or private sets get descending/ascending.
        /// </summary>
        public bool Ascending { get; private set; }

        /// <summary>
        /// Initializes a new instance of the SortOrder class with specified field and sort order.
        /// </summary>
        /// <param name="field">Field to sort on.</param>
        /// <param name="ascending">Sort in ascending order -> true or descending order -> false</param>
        public SortOrder(string field, bool ascending)
        {
            this.Field = field;
            this.Ascending = ascending;
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <returns>The string.</returns>
        public override string ToString()
        {
            // A leading "-" marks descending order. For example, ("size", false) gives "-size" and
            // ("name", true) gives "name".
            return (this.Ascending ? "" : "-") + this.Field;
        }
    }
}
