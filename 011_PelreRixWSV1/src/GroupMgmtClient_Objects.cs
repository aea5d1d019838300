/*
 * Wraps seven collections of a management client, each as an object set bound to one fixed path
 * beginning with "v1/", so callers can list and fetch records and, for some collections, write to
 * them or trigger an action. Every method takes the stored client, casts it to the concrete
 * GroupMgmtClient, and forwards its own arguments unchanged together with the class's PATH and,
 * where a response is decoded, a prototype wrapper of the record type. List overloads without a
 * start row unwrap the result to its Data list, while those taking startRow hand back the whole
 * DataListWrapper. Only the space domain, subscriber and subscription sets accept writes, and only
 * the support set defines an action call.
 */
using System.Collections.Generic;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Read-only set: software versions can be listed or fetched by id, but this class offers no
	/// create, update or delete.
	/// </summary>
	public class SoftwareVersionObjectSet {
	    /// <summary>
	    /// Held as the interface, but every method casts it with "as" to GroupMgmtClient, so the
	    /// object passed in must be that concrete class. Any other implementation casts to null and
	    /// each call then throws NullReferenceException. The constructor accepts null without
	    /// checking, and the same failure appears on first use.
	    /// </summary>
	    protected IGroupMgmtClient client;
	    public SoftwareVersionObjectSet( IGroupMgmtClient client ) { this.client = client; }
	    /// <summary>
	    /// Passed as the first argument of every client call in this class, so changing it
	    /// retargets listing and fetching together.
	    /// </summary>
	    protected static readonly string PATH = "v1/software_versions";
	    /// <summary>
	    /// Static, so one instance is shared by every SoftwareVersionObjectSet and is passed to the
	    /// client on each GetObject call. Nothing in this class reads or changes it.
	    /// </summary>
	    protected static readonly DataWrapper<SoftwareVersion>      RESPONSE_TYPE = new DataWrapper<SoftwareVersion>();
	    /// <summary>
	    /// Likewise shared by all instances and passed on every list call; its type argument fixes
	    /// the generic List call to SoftwareVersion.
	    /// </summary>
	    protected static readonly DataListWrapper<SoftwareVersion>  RESPONSE_LIST_TYPE = new DataListWrapper<SoftwareVersion>();
	
	 	/// <summary>
	 	/// Unwraps the returned wrapper and yields only its Data list, so anything else the wrapper
	 	/// carries is dropped. Use a startRow overload to keep the wrapper.
	 	/// </summary>
	 	public List<SoftwareVersion> GetObjectList( bool details = false) { DataListWrapper<SoftwareVersion> obj = ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, details );	return obj.Data;	}
		/// <summary>
		/// This and the next five overloads differ only in which query input reaches the client: a
		/// GetParams bundle, a field set, a dictionary filter, a SearchFilter, or a field set
		/// paired with either filter kind. Each returns Data as above.
		/// </summary>
		public List<SoftwareVersion> GetObjectList( GetParams argGetParams ) { DataListWrapper<SoftwareVersion> obj = ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, argGetParams );	return obj.Data;	}
		public List<SoftwareVersion> GetObjectList( HashSet<string> fields ) { DataListWrapper<SoftwareVersion> obj = ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, fields );	return obj.Data;	}
		public List<SoftwareVersion> GetObjectList( Dictionary<string,object> filter ) { DataListWrapper<SoftwareVersion> obj = ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<SoftwareVersion> GetObjectList( SearchFilter filter ) { DataListWrapper<SoftwareVersion> obj = ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<SoftwareVersion> GetObjectList( HashSet<string> fields, Dictionary<string,object> filter ) { DataListWrapper<SoftwareVersion> obj = ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		public List<SoftwareVersion> GetObjectList( HashSet<string> fields, SearchFilter filter ) { DataListWrapper<SoftwareVersion> obj = ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		
		/// <summary>
		/// Unlike the overloads above, the row-range overloads return the wrapper itself rather
		/// than its Data list.
		/// </summary>
		public DataListWrapper<SoftwareVersion> GetObjectList( uint startRow, bool details = false) { return ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, startRow, details ); }
		/// <summary>
		/// startRow and endRow are forwarded as given, with no check here that endRow is at least
		/// startRow. Being uint, neither can be negative.
		/// </summary>
		public DataListWrapper<SoftwareVersion> GetObjectList( uint startRow, uint endRow, bool details = false ) { return ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, details ); }
		/// <summary>
		/// Replaces the details flag with a field set. The two options are never combined in one
		/// overload.
		/// </summary>
		public DataListWrapper<SoftwareVersion> GetObjectList( uint startRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, startRow, fields ); }
		public DataListWrapper<SoftwareVersion> GetObjectList( uint startRow, uint endRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<SoftwareVersion>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields ); }
		/// <summary>
		/// Reads the lowercase data member of the single-object wrapper, whereas the list overloads
		/// read Data on the list wrapper. objectId goes to the client unvalidated, including null.
		/// </summary>
		public SoftwareVersion GetObject( string objectId ) { DataWrapper<SoftwareVersion> obj = ( client as GroupMgmtClient ).Get<SoftwareVersion>( PATH, RESPONSE_TYPE, objectId ); return obj.data; }
	
	}
	/// <summary>
	/// Same read members as the software version set, plus UpdateObject. It has no create or
	/// delete.
	/// </summary>
	public class SpaceDomainObjectSet {
	    protected IGroupMgmtClient client;
	    /// <summary>
	    /// Stores the client without checks; the same concrete-type requirement on the client
	    /// applies here.
	    /// </summary>
	    public SpaceDomainObjectSet( IGroupMgmtClient client ) { this.client = client; }
	    /// <summary>
	    /// Shared by every read call and by UpdateObject, so reads and writes always address the
	    /// same collection.
	    /// </summary>
	    protected static readonly string PATH = "v1/space_domains";
	    protected static readonly DataWrapper<SpaceDomain>      RESPONSE_TYPE = new DataWrapper<SpaceDomain>();
	    protected static readonly DataListWrapper<SpaceDomain>  RESPONSE_LIST_TYPE = new DataListWrapper<SpaceDomain>();
	
	 	/// <summary>
	 	/// Returns only Data from the wrapper, exactly as in the software version set.
	 	/// </summary>
	 	public List<SpaceDomain> GetObjectList( bool details = false) { DataListWrapper<SpaceDomain> obj = ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, details );	return obj.Data;	}
		public List<SpaceDomain> GetObjectList( GetParams argGetParams ) { DataListWrapper<SpaceDomain> obj = ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, argGetParams );	return obj.Data;	}
		public List<SpaceDomain> GetObjectList( HashSet<string> fields ) { DataListWrapper<SpaceDomain> obj = ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, fields );	return obj.Data;	}
		public List<SpaceDomain> GetObjectList( Dictionary<string,object> filter ) { DataListWrapper<SpaceDomain> obj = ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<SpaceDomain> GetObjectList( SearchFilter filter ) { DataListWrapper<SpaceDomain> obj = ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<SpaceDomain> GetObjectList( HashSet<string> fields, Dictionary<string,object> filter ) { DataListWrapper<SpaceDomain> obj = ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		public List<SpaceDomain> GetObjectList( HashSet<string> fields, SearchFilter filter ) { DataListWrapper<SpaceDomain> obj = ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		
		/// <summary>
		/// Keeps the wrapper for callers that start reading at a given row.
		/// </summary>
		public DataListWrapper<SpaceDomain> GetObjectList( uint startRow, bool details = false) { return ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, startRow, details ); }
		public DataListWrapper<SpaceDomain> GetObjectList( uint startRow, uint endRow, bool details = false ) { return ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, details ); }
		public DataListWrapper<SpaceDomain> GetObjectList( uint startRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, startRow, fields ); }
		public DataListWrapper<SpaceDomain> GetObjectList( uint startRow, uint endRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<SpaceDomain>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields ); }
		/// <summary>
		/// Fetches one space domain by id and returns the wrapper's data member.
		/// </summary>
		public SpaceDomain GetObject( string objectId ) { DataWrapper<SpaceDomain> obj = ( client as GroupMgmtClient ).Get<SpaceDomain>( PATH, RESPONSE_TYPE, objectId ); return obj.data; }
	
	/// <summary>
	/// Put returns the SpaceDomain directly, so no unwrapping happens here. The id travels as its
	/// own argument, separate from the object. RESPONSE_TYPE is reused, so the update shares the
	/// prototype wrapper with GetObject.
	/// </summary>
	public SpaceDomain UpdateObject( SpaceDomain thatobject, string objectId ) { return ( client as GroupMgmtClient ).Put<SpaceDomain>( PATH, RESPONSE_TYPE, thatobject, objectId ); }

	}
	/// <summary>
	/// Read-only set for stats, with the same list and fetch overloads and no write or action
	/// methods.
	/// </summary>
	public class StatObjectSet {
	    protected IGroupMgmtClient client;
	    public StatObjectSet( IGroupMgmtClient client ) { this.client = client; }
	    /// <summary>
	    /// All stat calls use this path. Because PATH is static and protected, a subclass cannot
	    /// change it per instance.
	    /// </summary>
	    protected static readonly string PATH = "v1/stats";
	    protected static readonly DataWrapper<Stat>      RESPONSE_TYPE = new DataWrapper<Stat>();
	    protected static readonly DataListWrapper<Stat>  RESPONSE_LIST_TYPE = new DataListWrapper<Stat>();
	
	 	/// <summary>
	 	/// Default listing returns Data. details defaults to false and is otherwise forwarded
	 	/// unchanged.
	 	/// </summary>
	 	public List<Stat> GetObjectList( bool details = false) { DataListWrapper<Stat> obj = ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, details );	return obj.Data;	}
		public List<Stat> GetObjectList( GetParams argGetParams ) { DataListWrapper<Stat> obj = ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, argGetParams );	return obj.Data;	}
		public List<Stat> GetObjectList( HashSet<string> fields ) { DataListWrapper<Stat> obj = ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, fields );	return obj.Data;	}
		public List<Stat> GetObjectList( Dictionary<string,object> filter ) { DataListWrapper<Stat> obj = ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		/// <summary>
		/// A SearchFilter goes through the same List entry point as the dictionary filter on the
		/// line above; the client's overloads decide how each is applied.
		/// </summary>
		public List<Stat> GetObjectList( SearchFilter filter ) { DataListWrapper<Stat> obj = ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Stat> GetObjectList( HashSet<string> fields, Dictionary<string,object> filter ) { DataListWrapper<Stat> obj = ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		public List<Stat> GetObjectList( HashSet<string> fields, SearchFilter filter ) { DataListWrapper<Stat> obj = ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		
		public DataListWrapper<Stat> GetObjectList( uint startRow, bool details = false) { return ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, startRow, details ); }
		/// <summary>
		/// Returns the full wrapper for a row window, for example startRow 0 and endRow 49
		/// forwarded exactly as written.
		/// </summary>
		public DataListWrapper<Stat> GetObjectList( uint startRow, uint endRow, bool details = false ) { return ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, details ); }
		public DataListWrapper<Stat> GetObjectList( uint startRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, startRow, fields ); }
		public DataListWrapper<Stat> GetObjectList( uint startRow, uint endRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Stat>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields ); }
		/// <summary>
		/// Single stat lookup; the result is the data member of the wrapper the client returns.
		/// </summary>
		public Stat GetObject( string objectId ) { DataWrapper<Stat> obj = ( client as GroupMgmtClient ).Get<Stat>( PATH, RESPONSE_TYPE, objectId ); return obj.data; }
	
	}
	/// <summary>
	/// Read-only set for subnets; its members mirror the stat set apart from the path and record
	/// type.
	/// </summary>
	public class SubnetObjectSet {
	    protected IGroupMgmtClient client;
	    public SubnetObjectSet( IGroupMgmtClient client ) { this.client = client; }
	    /// <summary>
	    /// Every subnet call is sent with this path.
	    /// </summary>
	    protected static readonly string PATH = "v1/subnets";
	    protected static readonly DataWrapper<Subnet>      RESPONSE_TYPE = new DataWrapper<Subnet>();
	    protected static readonly DataListWrapper<Subnet>  RESPONSE_LIST_TYPE = new DataListWrapper<Subnet>();
	
	 	/// <summary>
	 	/// Unwraps to Data, matching the other sets' default listing.
	 	/// </summary>
	 	public List<Subnet> GetObjectList( bool details = false) { DataListWrapper<Subnet> obj = ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, details );	return obj.Data;	}
		public List<Subnet> GetObjectList( GetParams argGetParams ) { DataListWrapper<Subnet> obj = ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, argGetParams );	return obj.Data;	}
		public List<Subnet> GetObjectList( HashSet<string> fields ) { DataListWrapper<Subnet> obj = ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, fields );	return obj.Data;	}
		public List<Subnet> GetObjectList( Dictionary<string,object> filter ) { DataListWrapper<Subnet> obj = ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Subnet> GetObjectList( SearchFilter filter ) { DataListWrapper<Subnet> obj = ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Subnet> GetObjectList( HashSet<string> fields, Dictionary<string,object> filter ) { DataListWrapper<Subnet> obj = ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		/// <summary>
		/// Combines a field set with a SearchFilter in one call, with both forwarded together.
		/// </summary>
		public List<Subnet> GetObjectList( HashSet<string> fields, SearchFilter filter ) { DataListWrapper<Subnet> obj = ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		
		public DataListWrapper<Subnet> GetObjectList( uint startRow, bool details = false) { return ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, startRow, details ); }
		public DataListWrapper<Subnet> GetObjectList( uint startRow, uint endRow, bool details = false ) { return ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, details ); }
		public DataListWrapper<Subnet> GetObjectList( uint startRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, startRow, fields ); }
		/// <summary>
		/// Row-range plus field-set variant; it returns the wrapper, not the list.
		/// </summary>
		public DataListWrapper<Subnet> GetObjectList( uint startRow, uint endRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Subnet>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields ); }
		/// <summary>
		/// Fetches one subnet by id through the shared RESPONSE_TYPE prototype.
		/// </summary>
		public Subnet GetObject( string objectId ) { DataWrapper<Subnet> obj = ( client as GroupMgmtClient ).Get<Subnet>( PATH, RESPONSE_TYPE, objectId ); return obj.data; }
	
	}
	/// <summary>
	/// Read access plus create, delete, update and a forced update: the widest write surface in
	/// this file.
	/// </summary>
	public class SubscriberObjectSet {
	    protected IGroupMgmtClient client;
	    public SubscriberObjectSet( IGroupMgmtClient client ) { this.client = client; }
	    /// <summary>
	    /// Used by all six kinds of subscriber call, so reads and writes stay on the same
	    /// collection.
	    /// </summary>
	    protected static readonly string PATH = "v1/subscribers";
	    protected static readonly DataWrapper<Subscriber>      RESPONSE_TYPE = new DataWrapper<Subscriber>();
	    protected static readonly DataListWrapper<Subscriber>  RESPONSE_LIST_TYPE = new DataListWrapper<Subscriber>();
	
	 	/// <summary>
	 	/// Plain listing that returns only the Data list.
	 	/// </summary>
	 	public List<Subscriber> GetObjectList( bool details = false) { DataListWrapper<Subscriber> obj = ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, details );	return obj.Data;	}
		public List<Subscriber> GetObjectList( GetParams argGetParams ) { DataListWrapper<Subscriber> obj = ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, argGetParams );	return obj.Data;	}
		public List<Subscriber> GetObjectList( HashSet<string> fields ) { DataListWrapper<Subscriber> obj = ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, fields );	return obj.Data;	}
		public List<Subscriber> GetObjectList( Dictionary<string,object> filter ) { DataListWrapper<Subscriber> obj = ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Subscriber> GetObjectList( SearchFilter filter ) { DataListWrapper<Subscriber> obj = ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Subscriber> GetObjectList( HashSet<string> fields, Dictionary<string,object> filter ) { DataListWrapper<Subscriber> obj = ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		public List<Subscriber> GetObjectList( HashSet<string> fields, SearchFilter filter ) { DataListWrapper<Subscriber> obj = ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		
		/// <summary>
		/// Keeps the wrapper for row-offset listing.
		/// </summary>
		public DataListWrapper<Subscriber> GetObjectList( uint startRow, bool details = false) { return ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, startRow, details ); }
		public DataListWrapper<Subscriber> GetObjectList( uint startRow, uint endRow, bool details = false ) { return ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, details ); }
		public DataListWrapper<Subscriber> GetObjectList( uint startRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, startRow, fields ); }
		public DataListWrapper<Subscriber> GetObjectList( uint startRow, uint endRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Subscriber>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields ); }
		/// <summary>
		/// Fetches a subscriber by id via the data member.
		/// </summary>
		public Subscriber GetObject( string objectId ) { DataWrapper<Subscriber> obj = ( client as GroupMgmtClient ).Get<Subscriber>( PATH, RESPONSE_TYPE, objectId ); return obj.data; }
	
	/// <summary>
	/// Post is given no id, only the object, and returns the SubscriberObjectSet's record type
	/// directly from the client.
	/// </summary>
	public Subscriber CreateObject( Subscriber thatobject ) { return ( client as GroupMgmtClient ).Post<Subscriber>( PATH, RESPONSE_TYPE, thatobject ); }
	/// <summary>
	/// Passes no response prototype and returns nothing. Any error reporting therefore happens
	/// inside Delete itself, and the caller gets no record back.
	/// </summary>
	public void DeleteObject( string objectId ) { ( client as GroupMgmtClient ).Delete( PATH, objectId ); }

	/// <summary>
	/// Put with the object and its id passed separately, as in the space domain set.
	/// </summary>
	public Subscriber UpdateObject( Subscriber thatobject, string objectId ) { return ( client as GroupMgmtClient ).Put<Subscriber>( PATH, RESPONSE_TYPE, thatobject, objectId ); }
	/// <summary>
	/// Same argument list as UpdateObject but routed to ForcePut. Any difference in behaviour
	/// between the two lies entirely in the client.
	/// </summary>
	public Subscriber ForceUpdateObject( Subscriber thatobject, string objectId ) { return ( client as GroupMgmtClient ).ForcePut<Subscriber>( PATH, RESPONSE_TYPE, thatobject, objectId ); }

	}
	/// <summary>
	/// Read access plus create, delete and update. Unlike the subscriber set, it has no forced
	/// update.
	/// </summary>
	public class SubscriptionObjectSet {
	    protected IGroupMgmtClient client;
	    public SubscriptionObjectSet( IGroupMgmtClient client ) { this.client = client; }
	    /// <summary>
	    /// All subscription calls, reads and writes alike, go to this path.
	    /// </summary>
	    protected static readonly string PATH = "v1/subscriptions";
	    protected static readonly DataWrapper<Subscription>      RESPONSE_TYPE = new DataWrapper<Subscription>();
	    protected static readonly DataListWrapper<Subscription>  RESPONSE_LIST_TYPE = new DataListWrapper<Subscription>();
	
	 	/// <summary>
	 	/// Default listing returns the Data list.
	 	/// </summary>
	 	public List<Subscription> GetObjectList( bool details = false) { DataListWrapper<Subscription> obj = ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, details );	return obj.Data;	}
		public List<Subscription> GetObjectList( GetParams argGetParams ) { DataListWrapper<Subscription> obj = ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, argGetParams );	return obj.Data;	}
		public List<Subscription> GetObjectList( HashSet<string> fields ) { DataListWrapper<Subscription> obj = ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, fields );	return obj.Data;	}
		public List<Subscription> GetObjectList( Dictionary<string,object> filter ) { DataListWrapper<Subscription> obj = ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Subscription> GetObjectList( SearchFilter filter ) { DataListWrapper<Subscription> obj = ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Subscription> GetObjectList( HashSet<string> fields, Dictionary<string,object> filter ) { DataListWrapper<Subscription> obj = ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		public List<Subscription> GetObjectList( HashSet<string> fields, SearchFilter filter ) { DataListWrapper<Subscription> obj = ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		
		/// <summary>
		/// Row-offset listing that returns the wrapper.
		/// </summary>
		public DataListWrapper<Subscription> GetObjectList( uint startRow, bool details = false) { return ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, startRow, details ); }
		public DataListWrapper<Subscription> GetObjectList( uint startRow, uint endRow, bool details = false ) { return ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, details ); }
		public DataListWrapper<Subscription> GetObjectList( uint startRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, startRow, fields ); }
		public DataListWrapper<Subscription> GetObjectList( uint startRow, uint endRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Subscription>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields ); }
		/// <summary>
		/// Fetches a subscription by id through the data member.
		/// </summary>
		public Subscription GetObject( string objectId ) { DataWrapper<Subscription> obj = ( client as GroupMgmtClient ).Get<Subscription>( PATH, RESPONSE_TYPE, objectId ); return obj.data; }
	
	/// <summary>
	/// Posts a new subscription and returns whatever record the client decodes from the response.
	/// </summary>
	public Subscription CreateObject( Subscription thatobject ) { return ( client as GroupMgmtClient ).Post<Subscription>( PATH, RESPONSE_TYPE, thatobject ); }
	/// <summary>
	/// Removes by id with no response decoding. Nothing is returned.
	/// </summary>
	public void DeleteObject( string objectId ) { ( client as GroupMgmtClient ).Delete( PATH, objectId ); }

	/// <summary>
	/// Updates by id through Put, reusing the shared prototype wrapper.
	/// </summary>
	public Subscription UpdateObject( Subscription thatobject, string objectId ) { return ( client as GroupMgmtClient ).Put<Subscription>( PATH, RESPONSE_TYPE, thatobject, objectId ); }

	}
	/// <summary>
	/// Read-only listing and fetching, plus the Cycle action, which is the only action call in this
	/// file.
	/// </summary>
	public class SupportObjectSet {
	    protected IGroupMgmtClient client;
	    public SupportObjectSet( IGroupMgmtClient client ) { this.client = client; }
	    /// <summary>
	    /// Used by the list and fetch methods and by Cycle, so the action targets records under
	    /// this same path.
	    /// </summary>
	    protected static readonly string PATH = "v1/support";
	    protected static readonly DataWrapper<Support>      RESPONSE_TYPE = new DataWrapper<Support>();
	    protected static readonly DataListWrapper<Support>  RESPONSE_LIST_TYPE = new DataListWrapper<Support>();
	
	 	/// <summary>
	 	/// Default listing returns only Data.
	 	/// </summary>
	 	public List<Support> GetObjectList( bool details = false) { DataListWrapper<Support> obj = ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, details );	return obj.Data;	}
		public List<Support> GetObjectList( GetParams argGetParams ) { DataListWrapper<Support> obj = ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, argGetParams );	return obj.Data;	}
		public List<Support> GetObjectList( HashSet<string> fields ) { DataListWrapper<Support> obj = ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, fields );	return obj.Data;	}
		public List<Support> GetObjectList( Dictionary<string,object> filter ) { DataListWrapper<Support> obj = ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Support> GetObjectList( SearchFilter filter ) { DataListWrapper<Support> obj = ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, filter );	return obj.Data;	}
		public List<Support> GetObjectList( HashSet<string> fields, Dictionary<string,object> filter ) { DataListWrapper<Support> obj = ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		public List<Support> GetObjectList( HashSet<string> fields, SearchFilter filter ) { DataListWrapper<Support> obj = ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, fields, filter );	return obj.Data;	}
		
		/// <summary>
		/// Row-offset listing returns the full wrapper.
		/// </summary>
		public DataListWrapper<Support> GetObjectList( uint startRow, bool details = false) { return ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, startRow, details ); }
		public DataListWrapper<Support> GetObjectList( uint startRow, uint endRow, bool details = false ) { return ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, details ); }
		public DataListWrapper<Support> GetObjectList( uint startRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, startRow, fields ); }
		public DataListWrapper<Support> GetObjectList( uint startRow, uint endRow, HashSet<string> fields  ) { return ( client as GroupMgmtClient ).List<Support>( PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields ); }
		/// <summary>
		/// Fetches one support record by id.
		/// </summary>
		public Support GetObject( string objectId ) { DataWrapper<Support> obj = ( client as GroupMgmtClient ).Get<Support>( PATH, RESPONSE_TYPE, objectId ); return obj.data; }
	

		/// <summary>
		/// Builds a two-level request body: an inner dictionary holding the id, nested under the
		/// key "data" in the outer one. For id "a1" the body is data → { id → "a1" }. Both
		/// dictionaries are created before the null check, but nothing is sent unless that check
		/// passes.
		/// </summary>
		public NsObject Cycle( string id ) { Dictionary<string,object> parms = new Dictionary<string,object>(); Dictionary<string,object> param = new Dictionary<string,object>();
		// Rejects a null id before it is added or sent, so the client is never called without an
		// id.
		if( id == null ) { throw new System.ArgumentNullException( "id is a required parameter."); } param.Add( "id", id );
		// The id goes to the client twice: as the path argument, read back from the inner
		// dictionary, and inside the body. Unlike the static RESPONSE_TYPE, the response wrapper
		// here is created fresh on each call and typed NsObject, not Support. For id "a1",
		// PostAction receives "v1/support", "a1", "cycle", the nested body and that new wrapper.
		parms.Add( "data", param );  return ( client as GroupMgmtClient ).PostAction<NsObject>( PATH, (string)param["id"], "cycle", parms, new DataWrapper<NsObject>()  );}
}
}
