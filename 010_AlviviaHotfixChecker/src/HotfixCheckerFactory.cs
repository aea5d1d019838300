/*
 * Maps a checker type to a concrete checker. ms gives an MsHotfixChecker built from the node
 * iterator and the file path. Any other value returns null, so callers must check the result
 * before use.
 */
using System.Xml.XPath;

namespace Alvivia.HotfixChecker
{
    public class HotfixCheckerFactory
    {
        /// <summary>
        /// Factory Method to create the appropriate instance of IHotfixChecker
        /// </summary>
        public static IHotfixChecker CreateHotfixChecker(HotfixCheckerType type, string hotfixXmlFilePath, XPathNodeIterator nodeIter)
        {
            IHotfixChecker hotfixChecker = null;
            switch (type)
            {
                case HotfixCheckerType.ms:
                    {
                        hotfixChecker = new MsHotfixChecker(nodeIter, hotfixXmlFilePath);
                    }
                    break;
                default:
                    break;
            }

            return hotfixChecker;
        }
    }
}
