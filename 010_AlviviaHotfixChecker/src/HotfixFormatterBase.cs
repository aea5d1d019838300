/*
 * Base for report formatters that holds the MissingHotfixData to render. The static
 * CreateHotfixFormatter maps html to HtmlHotfixFormatter and returns null for any other value.
 * Subclasses produce the report text in FormatHotfixReport.
 */
namespace Alvivia.HotfixChecker
{
    public abstract class HotfixFormatterBase : IHotfixReportFormatter
    {
        public enum HotfixFormatterType
        {
            html
        }

        /// <summary>
        /// Held by reference, so the report reflects the data's state when FormatHotfixReport runs,
        /// not when the formatter was built.
        /// </summary>
        protected MissingHotfixData _missingHotfixData;

        public static IHotfixReportFormatter CreateHotfixFormatter(MissingHotfixData missingHotfixData, HotfixFormatterType formatterType)
        {
            IHotfixReportFormatter hotfixFormatter = null;
            switch (formatterType)
            {
                case HotfixFormatterType.html:
                    hotfixFormatter = new HtmlHotfixFormatter(missingHotfixData);
                    break;
                default:
                    break;
            }

            return hotfixFormatter;
        }

        public HotfixFormatterBase(MissingHotfixData missingHotfixData)
        {
            this._missingHotfixData = missingHotfixData;
        }

        public abstract string FormatHotfixReport();

    }
}
