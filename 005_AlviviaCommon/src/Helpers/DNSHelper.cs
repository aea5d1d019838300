using System;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Alvivia.Common.Helpers
{   /// <summary>
    /// To aid in validating the dns hostname
    /// </summary>
    public class DNSHelper
    {
        /// <summary>
        /// Returns true for null or empty input. Otherwise the name must be at most 255 characters,
        /// match the label pattern and end in a label of two or more letters; labels are 1 to 63
        /// characters and may not touch a dot with a hyphen.
        /// </summary>
        public static bool validateDNSDomainName(string name)
        {
            // Skip NULL or empty. That will pass validation.
            bool retval = true;
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }

            // * Length MUST BE <= 255
            if (name.Length > 255)
            {
                return false;
            }

            // Ends with chars than two
            // '[a-z]{2,}'
            // Each segment is a 1-63 character label
            // multiple labels are dot-seperated
            // labels may contain letters or numbers
            // wildcards (*) are allowed
            // (See http://publib.boulder.ibm.com/infocenter/calhelp/v7r1m0/topic/com.ibm.massmgmt71.doc/
            //  companyoverview/t_mgmt_ovw_mgbl_wildcards.html)
            // (See http://en.wikipedia.org/wiki/Domain_name)
            String RXPattern = @"^(?=^.{1,254}$)(^(?:(?!\.|-)([a-z0-9\-\*]{1,63}|([a-z0-9\-]{1,62}[a-z0-9]))\.)+(?:[a-z]{2,})$)$";
            // IgnoreCase lets mixed-case labels match the lower-case classes. The lookahead caps
            // the whole string at 254 characters, one fewer than the check above.
            Regex rx = new Regex(RXPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!(rx.IsMatch(name)))
            {
                return false;
            }

            // check if each seciton is valid, since above Regexp won't for for
            // a single section with value greater 63 chars without presence of dots
            int startPos = 0;
            while (true)
            {
                // Only dotted labels are measured here; the last label after the final dot is
                // checked by the regex alone.
                int idx = name.IndexOf('.', startPos);
                // If we ran out, we are done.
                if (idx < 0)
                    break;

                int sectionLength = (idx - startPos);
                // A zero length here catches consecutive dots, as in "a..com".
                if (sectionLength < 1 || sectionLength > 63)
                {
                    retval = false;
                    break;
                }

                // if the sectionLength is 1 following check failed
                // Each section (between decimals) must end with letter or number
                if (idx == (name.Length - 1))
                {
                    retval = false;
                    break;
                }
                // Advance
                startPos = idx + 1;
            }

            if (retval)
            {       // if the overall validation succeeded then check for dots followed by '-'
                // Labels such as "a-.com" or "x.-b.com" are rejected here.
                if (name.IndexOf(".-", 0) >= 0 || name.IndexOf("-.", 0) >= 0)
                {       // this expression though allowed by earlier check is not allowed
                        // as per RFC examples
                    retval = false;
                }
            }
            return retval;
        }

        /// <summary>
        /// Reverse lookup for ipAddress; any failure, including a null argument, yields
        /// String.Empty rather than an exception.
        /// </summary>
        public static String GetHostName(IPAddress ipAddress)
        {
            String hostName = String.Empty;
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(ipAddress);
                if (hostEntry != null)
                {
                    hostName = hostEntry.HostName;
                }
            }
            catch (Exception)
            {
                // lookup failures yield an empty host name
            }

            return hostName;
        }

        /// <summary>
        /// True whenever IPAddress.Parse accepts the text, so IPv6 strings and short forms such as
        /// "1" also pass; null or unparsable input gives false.
        /// </summary>
        public static bool IsValidIPV4AddressFormat(string ipAddress)
        {
            bool isValid = false;
            try
            {
                IPAddress address = IPAddress.Parse(ipAddress);
                // There can be different IPV4, IPV6 types.
                // not going to worry about that as of today
                // we don't even support IPV6
                isValid = true;
            }
            catch (Exception)
            {
                // take default isValid = false
            }
            return isValid;
        }
    }
}
