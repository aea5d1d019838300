/*
 * Abstract base for a single hotfix. It holds a string property bag and two status flags.
 * IsPresent is true only when the present status equals present. Properties and GetProperties hand
 * out the same dictionary instance, so callers can change it in place.
 */
using System.Collections.Generic;

namespace Alvivia.HotfixChecker
{
    public abstract class Hotfix : IHotfix
    {
        public enum PresentStatus
        {
            missing,

            present
        }

        public enum AppliesStatus
        {
            Applies,

            Does_Not_Apply
        }

        internal Dictionary<string, string> _properties = new Dictionary<string, string>();
        /// <summary>
        /// Left at the enum default, the first member missing, so IsPresent stays false until a
        /// subclass sets present.
        /// </summary>
        internal PresentStatus _isPresentStatus;
        internal AppliesStatus _appliesStatus = AppliesStatus.Does_Not_Apply;

        public Dictionary<string, string> Properties
        {
            get { return this._properties; }
        }

        public bool IsPresent()
        {
            return this._isPresentStatus == PresentStatus.present;
        }

        public Dictionary<string, string> GetProperties()
        {
            return _properties;
        }

        protected Hotfix()
        {
        }
    }
}
