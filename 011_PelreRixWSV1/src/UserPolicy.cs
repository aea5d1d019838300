/*
 * Holds one user policy record as ten optional values, an id string and nine nullable longs, for
 * XML serialization under snake_case element names. Each public property guards its backing field.
 * The getter throws MissingFieldException when the base IsPopulated check fails for that field's
 * name key, and the setter throws ImmutableObjectException when IsImmutable reports true. Equals,
 * GetHashCode and ToString read the backing fields directly, so they never run those guards, and
 * ToString lists only the fields that IsPopulated accepts. The static name keys tie together the
 * guards, the XML element names and the text output.
 */
using System;
using System.Text;

namespace PelreRix.WS.V1
{
    /// <summary>
    /// The Serializable attribute lets runtime serialization copy the protected backing fields; the
    /// static name keys belong to the class, not to instances, so they are not part of that state.
    /// </summary>
    [Serializable]
    public class UserPolicy : PelreRix.WS.GroupMgmtObject
    {
              
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create an instance before it
        /// assigns properties; every backing field starts as null here.
        /// </summary>
        public UserPolicy()
        {}

        /// <summary>
        /// Assigns all ten backing fields directly, so no setter runs and no immutability check
        /// happens during construction; whether these fields then count as populated is left to the
        /// base IsPopulated check, since nothing here records it.
        /// </summary>
        public UserPolicy(
             string idField
            , System.Nullable<long> allowed_attemptsField
            , System.Nullable<long> min_lengthField
            , System.Nullable<long> upperField
            , System.Nullable<long> lowerField
            , System.Nullable<long> digitField
            , System.Nullable<long> specialField
            , System.Nullable<long> previous_diffField
            , System.Nullable<long> no_reuseField
            , System.Nullable<long> max_sessionsField
            )
        {
            this.idField = idField;
            this.allowed_attemptsField = allowed_attemptsField;
            this.min_lengthField = min_lengthField;
            this.upperField = upperField;
            this.lowerField = lowerField;
            this.digitField = digitField;
            this.specialField = specialField;
            this.previous_diffField = previous_diffField;
            this.no_reuseField = no_reuseField;
            this.max_sessionsField = max_sessionsField;
        }


        /// <summary>
        /// Backing field for Id; Equals, GetHashCode and appendFields read it directly, bypassing
        /// the getter's populated check.
        /// </summary>
        protected string idField;

        /// <summary>
        /// Key passed to IsPopulated and MissingFieldException and written as the label in
        /// ToString; it matches the ElementName below, and the other nine keys follow the same
        /// pattern.
        /// </summary>
        public static readonly string ID = "id";
        /// <summary>
        /// IsNullable = true makes XmlSerializer write a null id as an element marked xsi:nil
        /// instead of leaving it out; the Order values 0 through 9 fix the element sequence to
        /// declaration order.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "id", IsNullable = true, Order = 0)]
        public string Id
        {
            get
            {
                                // A populated field that holds null is returned as null; only an
                                // unpopulated one throws, so null and missing stay distinct for
                                // callers.
                                if (!IsPopulated(ID))
                {
                    throw new MissingFieldException(ID);
                }

                return idField;
            }
            set
            {
                // Checked before assignment, so a rejected set leaves idField unchanged; the
                // exception carries the class name UserPolicy.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                   
                // Stored as given, null included; no length or format check is applied.
                idField = value;
                               
            }
        }
        protected System.Nullable<long> allowed_attemptsField;

        public static readonly string ALLOWED_ATTEMPTS = "allowed_attempts";
        /// <summary>
        /// Like Id, a populated but null value comes back as a Nullable&lt;long&gt; without a value
        /// instead of throwing, so callers should test HasValue before reading Value.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "allowed_attempts", IsNullable = true, Order = 1)]
        public System.Nullable<long> AllowedAttempts
        {
            get
            {
                                if (!IsPopulated(ALLOWED_ATTEMPTS))
                {
                    throw new MissingFieldException(ALLOWED_ATTEMPTS);
                }

                return allowed_attemptsField;
            }
            set
            {
                // The same guard opens every setter in this class; once IsImmutable is true, every
                // property assignment throws, while the constructor and subclass code with
                // protected field access are not stopped by it.
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           // Any long is accepted, including zero and negative numbers; nothing
                           // here bounds the value.
                           allowed_attemptsField = value;
                        
                               
            }
        }
        protected System.Nullable<long> min_lengthField;

        public static readonly string MIN_LENGTH = "min_length";
        /// <summary>
        /// Same getter and setter pattern as AllowedAttempts, keyed by MIN_LENGTH.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "min_length", IsNullable = true, Order = 2)]
        public System.Nullable<long> MinLength
        {
            get
            {
                                if (!IsPopulated(MIN_LENGTH))
                {
                    throw new MissingFieldException(MIN_LENGTH);
                }

                return min_lengthField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           min_lengthField = value;
                        
                               
            }
        }
        protected System.Nullable<long> upperField;

        public static readonly string UPPER = "upper";
        /// <summary>
        /// Same pattern again, keyed by UPPER; Lower, Digit and Special below differ only in key
        /// and field.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "upper", IsNullable = true, Order = 3)]
        public System.Nullable<long> Upper
        {
            get
            {
                                if (!IsPopulated(UPPER))
                {
                    throw new MissingFieldException(UPPER);
                }

                return upperField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           upperField = value;
                        
                               
            }
        }
        protected System.Nullable<long> lowerField;

        public static readonly string LOWER = "lower";
        [System.Xml.Serialization.XmlElement(ElementName = "lower", IsNullable = true, Order = 4)]
        public System.Nullable<long> Lower
        {
            get
            {
                                if (!IsPopulated(LOWER))
                {
                    throw new MissingFieldException(LOWER);
                }

                return lowerField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           lowerField = value;
                        
                               
            }
        }
        protected System.Nullable<long> digitField;

        public static readonly string DIGIT = "digit";
        [System.Xml.Serialization.XmlElement(ElementName = "digit", IsNullable = true, Order = 5)]
        public System.Nullable<long> Digit
        {
            get
            {
                                if (!IsPopulated(DIGIT))
                {
                    throw new MissingFieldException(DIGIT);
                }

                return digitField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           digitField = value;
                        
                               
            }
        }
        protected System.Nullable<long> specialField;

        public static readonly string SPECIAL = "special";
        [System.Xml.Serialization.XmlElement(ElementName = "special", IsNullable = true, Order = 6)]
        public System.Nullable<long> Special
        {
            get
            {
                                if (!IsPopulated(SPECIAL))
                {
                    throw new MissingFieldException(SPECIAL);
                }

                return specialField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           specialField = value;
                        
                               
            }
        }
        protected System.Nullable<long> previous_diffField;

        public static readonly string PREVIOUS_DIFF = "previous_diff";
        /// <summary>
        /// Same pattern, keyed by PREVIOUS_DIFF, written as element number 7 in XML order.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "previous_diff", IsNullable = true, Order = 7)]
        public System.Nullable<long> PreviousDiff
        {
            get
            {
                                if (!IsPopulated(PREVIOUS_DIFF))
                {
                    throw new MissingFieldException(PREVIOUS_DIFF);
                }

                return previous_diffField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           previous_diffField = value;
                        
                               
            }
        }
        protected System.Nullable<long> no_reuseField;

        public static readonly string NO_REUSE = "no_reuse";
        [System.Xml.Serialization.XmlElement(ElementName = "no_reuse", IsNullable = true, Order = 8)]
        public System.Nullable<long> NoReuse
        {
            get
            {
                                if (!IsPopulated(NO_REUSE))
                {
                    throw new MissingFieldException(NO_REUSE);
                }

                return no_reuseField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           no_reuseField = value;
                        
                               
            }
        }
        protected System.Nullable<long> max_sessionsField;

        public static readonly string MAX_SESSIONS = "max_sessions";
        /// <summary>
        /// Last element in XML order; appendFields treats this field as the final entry and writes
        /// no separator after it.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "max_sessions", IsNullable = true, Order = 9)]
        public System.Nullable<long> MaxSessions
        {
            get
            {
                                if (!IsPopulated(MAX_SESSIONS))
                {
                    throw new MissingFieldException(MAX_SESSIONS);
                }

                return max_sessionsField;
            }
            set
            {
                if (IsImmutable())
                {
                    throw new ImmutableObjectException(typeof(PelreRix.WS.V1.UserPolicy).Name);
                }
               
               
                 
                        
                           max_sessionsField = value;
                        
                               
            }
        }        

        /// <summary>
        /// Compares the backing fields, not the public getters, so an unpopulated field on either
        /// object does not make this throw.
        /// </summary>
        public override bool Equals(System.Object thatobject)
        {
            // Comparing GetType exactly, instead of using an is check, means an instance of a
            // subclass never equals a plain UserPolicy, even when all ten fields match.
            if (thatobject == null || this.GetType() != thatobject.GetType())
            {
                return false;
            }


            // The exact type check above guarantees this cast succeeds, and the protected fields
            // of myobj can be read because it is the same class.
            PelreRix.WS.V1.UserPolicy myobj = (PelreRix.WS.V1.UserPolicy)thatobject;

                        
            // The checks short-circuit in declaration order, and an earlier mismatch returns false.
            if (!CompareBaseTypes( idField, myobj.idField ))
            {                
                return false;
            }                       
            // CompareBaseTypes from the base class decides each pairwise match, including how two
            // nulls or two Nullable values without a value compare.
            if (!CompareBaseTypes( allowed_attemptsField, myobj.allowed_attemptsField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( min_lengthField, myobj.min_lengthField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( upperField, myobj.upperField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( lowerField, myobj.lowerField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( digitField, myobj.digitField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( specialField, myobj.specialField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( previous_diffField, myobj.previous_diffField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( no_reuseField, myobj.no_reuseField ))
            {                
                return false;
            }                       
            if (!CompareBaseTypes( max_sessionsField, myobj.max_sessionsField ))
            {                
                return false;
            }                
                        
            // Reached only when all ten pairs matched.
            return true;
        }
 
        /// <summary>
        /// Hashes the same ten backing fields that Equals compares by wrapping them in an anonymous
        /// type, whose generated GetHashCode combines each member's hash in order; two objects
        /// whose fields are equal under default string and Nullable&lt;long&gt; equality get the
        /// same hash, and unpopulated fields do not throw here.
        /// </summary>
        public override int GetHashCode()
        {
            return new
            {
                 idField
                , allowed_attemptsField
                , min_lengthField
                , upperField
                , lowerField
                , digitField
                , specialField
                , previous_diffField
                , no_reuseField
                , max_sessionsField
            }.GetHashCode();
        }

        /// <summary>
        /// Calls appendFields with the comma separator constant and returns the result; if no field
        /// is populated the result is an empty string.
        /// </summary>
        public override System.String ToString()
        {
            StringBuilder buffer = new StringBuilder();
            appendFields(buffer, StringConstants.STR_COMMA);
            return buffer.ToString();
        }

        /// <summary>
        /// Appends into the caller's buffer and returns that same buffer. Each populated field adds
        /// its key, STR_equal, its value and then FieldSeparator, except max_sessions, which adds
        /// no separator. For example, with only id p1 and min_length 8 populated, the text is id,
        /// STR_equal, p1, separator, min_length, STR_equal, 8, separator, ending in a separator
        /// because max_sessions was skipped.
        /// </summary>
        private StringBuilder appendFields(StringBuilder buffer, string FieldSeparator)
        {            
            if (IsPopulated(ID))
            {
                buffer.Append(ID);
                buffer.Append(StringConstants.STR_equal);
                // A populated null id prints as STR_null, while an unpopulated id prints nothing,
                // so the two cases stay distinct in the text.
                buffer.Append( this.idField != null ? this.idField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(ALLOWED_ATTEMPTS))
            {
                buffer.Append(ALLOWED_ATTEMPTS);
                buffer.Append(StringConstants.STR_equal);
                // HasValue chooses between the number's text and STR_null; Nullable<long>.ToString
                // on a missing value yields an empty string, so testing first keeps the missing
                // value visible.
                buffer.Append( this.allowed_attemptsField.HasValue ? this.allowed_attemptsField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(MIN_LENGTH))
            {
                buffer.Append(MIN_LENGTH);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append( this.min_lengthField.HasValue ? this.min_lengthField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(UPPER))
            {
                buffer.Append(UPPER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append( this.upperField.HasValue ? this.upperField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(LOWER))
            {
                buffer.Append(LOWER);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append( this.lowerField.HasValue ? this.lowerField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(DIGIT))
            {
                buffer.Append(DIGIT);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append( this.digitField.HasValue ? this.digitField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(SPECIAL))
            {
                buffer.Append(SPECIAL);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append( this.specialField.HasValue ? this.specialField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(PREVIOUS_DIFF))
            {
                buffer.Append(PREVIOUS_DIFF);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append( this.previous_diffField.HasValue ? this.previous_diffField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(NO_REUSE))
            {
                buffer.Append(NO_REUSE);
                buffer.Append(StringConstants.STR_equal);
                buffer.Append( this.no_reuseField.HasValue ? this.no_reuseField.ToString() : StringConstants.STR_null );
                buffer.Append(FieldSeparator);
            }                        
            if (IsPopulated(MAX_SESSIONS))
            {
                buffer.Append(MAX_SESSIONS);
                buffer.Append(StringConstants.STR_equal);
                // Unlike every entry above, no FieldSeparator follows this one.
                buffer.Append( this.max_sessionsField.HasValue ? this.max_sessionsField.ToString() : StringConstants.STR_null );
            }            
            // Returning the buffer lets a caller chain further appends onto the same
            // StringBuilder.
            return buffer;
        }
    }
}
