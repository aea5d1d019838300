using System.Collections.Generic;

namespace Alvivia.Common.CSV
{
    /// <summary>
    /// Represents a CSV row
    /// </summary>
    public class CsvRow : List<string>
    {
        /// <summary>
        /// Track the LineText of the CSV row
        /// </summary>
        public string LineText { get; set; }
    }
}
