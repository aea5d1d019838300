namespace PelreRix.WS
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    
    /// <summary> Parent type of all managed objects. </summary>
    public class GroupMgmtObject
    {
        /// <summary> Immutability marker for this object. </summary>
        [XmlIgnore()]
        private bool immutable = false;
        /// <summary> A collection of populated fields. </summary>
        [XmlIgnore()]
        private HashSet<string> populatedFields = null;

        /// <summary> Marks this object as immutable. </summary>
        public void SetImmutable()
        {
            // The flag only blocks property setters in derived types; the protected fields and the
            // all-fields constructor are not checked, and there is no way to clear it once set.
            this.immutable = true;
        }

        /// <summary> Returns true if this object has been marked immutable. </summary>
        public bool IsImmutable()
        {
            return this.immutable;
        }

        /// <summary> Sets the populated status of fields. </summary>
        /// <param name="fields">A set of populated fields. </param>
        public void SetPopulatedFields(HashSet<string> fields)
        {
            if (fields == null)
            {
                throw new ArgumentException(Resources.FieldCannotBeNull);
            }

            // The set is stored by reference, so later changes by the caller change what
            // IsPopulated reports.
            this.populatedFields = fields;
        }

        /// <summary> Returns true if the specified field has been populated. </summary>
        /// <param name="fieldName">Field name to check for population.</param> 
        public bool IsPopulated(string fieldName)
        {
            // A null or empty set means "everything populated", so a freshly built object exposes
            // every field. Once any name is added, all other fields start throwing on read.
            return (this.populatedFields == null || this.populatedFields.Count == 0) || this.populatedFields.Contains(fieldName);
        }

        protected bool CompareBaseTypes(object obj1, object obj2)
        {
            if (obj1 == null && obj2 == null)
                return true;
            else if (obj1 == null || obj2 == null)
                return false;

            // Values of different runtime types are never equal, even when their own Equals would
            // accept them.
            if (!obj1.GetType().Equals(obj2.GetType()))
                return false;
            else if (!obj1.Equals(obj2))
                return false;

            return true;
        }

        /// <summary>
        /// Two nulls are equal, null and non-null are not, otherwise elements must match one by one
        /// in order using each element's Equals.
        /// </summary>
        protected bool CompareListType<T>(List<T> obj1, List<T> obj2)
        {
            if (obj1 == null && obj2 == null)
                return true;
            else if (obj1 == null || obj2 == null)
                return false;
            else
                return obj1.SequenceEqual(obj2);
        }

        /// <summary>
        /// The hash part of a list field: its element count, so lists that CompareListType finds
        /// equal hash alike.
        /// </summary>
        protected static int ListCountHash<T>(List<T> list)
        {
            return list != null ? list.Count : 0;
        }
    }
}
