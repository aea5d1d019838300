using PelreRix;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Web;

namespace PelreRix.WS.V1 {
	/// <summary>
	/// Wraps the "v1/certificates" endpoint. Every call casts the injected client to
	/// GroupMgmtClient, so a client of any other IGroupMgmtClient type makes each method fail with
	/// a NullReferenceException.
	/// </summary>
	public class CertificateObjectSet {

		/// <summary>
		/// Relative resource path shared by list, get, update, delete and the action calls; the
		/// action name is appended by PostBulkAction.
		/// </summary>
		protected static readonly string PATH = "v1/certificates";
		/// <summary>
		/// Static wrapper instances passed to the client as the response shape. One instance is
		/// shared by every call of this class.
		/// </summary>
		protected static readonly DataWrapper<Certificate> RESPONSE_TYPE = new DataWrapper<Certificate>();
		protected static readonly DataListWrapper<Certificate> RESPONSE_LIST_TYPE = new DataListWrapper<Certificate>();
		protected IGroupMgmtClient client;
		public CertificateObjectSet (IGroupMgmtClient client) {
			this.client = client;
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="details">
		/// </param>
		public List<Certificate> GetObjectList(bool details = false)
		{
			// Unpaged overloads return only the Data list. The paged overloads below return the
			// whole wrapper so paging information stays available.
			var result = (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, details);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="argGetParams">
		/// </param>
		public List<Certificate> GetObjectList(GetParams argGetParams)
		{
			var result = (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, argGetParams);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		public List<Certificate> GetObjectList(HashSet<string> fields)
		{
			var result = (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, fields);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<Certificate> GetObjectList(Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="filter">
		/// </param>
		public List<Certificate> GetObjectList(SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<Certificate> GetObjectList(HashSet<string> fields, Dictionary<string, object> filter)
		{
			var result = (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="fields">
		/// </param>
		/// <param name="filter">
		/// </param>
		public List<Certificate> GetObjectList(HashSet<string> fields, SearchFilter filter)
		{
			var result = (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, fields, filter);
			return result.Data;
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<Certificate> GetObjectList(uint startRow, bool details = false)
		{
			// startRow is unsigned, so a negative start cannot be expressed.
			return (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, startRow, details);
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="details">
		/// </param>
		public DataListWrapper<Certificate> GetObjectList(uint startRow, uint endRow, bool details = false)
		{
			// startRow and endRow are forwarded as given; no check here that endRow is not below
			// startRow.
			return (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, details);
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<Certificate> GetObjectList(uint startRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, startRow, fields);
		}

		/// <summary>
		/// Retrieves an array of certificate objects.
		/// </summary>
		/// <param name="startRow">
		/// First object to return in the array.
		/// </param>
		/// <param name="endRow">
		/// Last object to return in the array.
		/// </param>
		/// <param name="fields">
		/// </param>
		public DataListWrapper<Certificate> GetObjectList(uint startRow, uint endRow, HashSet<string> fields)
		{
			return (client as GroupMgmtClient).List<Certificate>(PATH, RESPONSE_LIST_TYPE, startRow, endRow, fields);
		}


		/// <summary>
		/// Retrieves a specific certificate object.
		/// </summary>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public Certificate GetObject(string objectId)
		{
			// Returns the inner data member of the single-object wrapper, not the wrapper itself.
			var result = (client as GroupMgmtClient).Get<Certificate>(PATH, RESPONSE_TYPE, objectId);
			return result.data;
		}

		/// <summary>
		/// Deletes a certificate object. Deleting a certificate will likely result in services having to be restarted, which will temporarily make the array unavailable to handle incoming requests.
		/// </summary>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public void DeleteObject(string objectId)
		{
			(client as GroupMgmtClient).Delete(PATH, objectId);
		}

		/// <summary>
		/// Updates a given certificate object. Updating a certificate will likely result in services having to be restarted, which will temporarily make the array unavailable to handle incoming requests.
		/// </summary>
		/// <param name="thatobject">
		/// </param>
		/// <param name="objectId">
		/// Object ID
		/// </param>
		public Certificate UpdateObject(Certificate thatobject, string objectId)
		{
			// Sends the whole object to the given id and returns the object the client parses from
			// the reply.
			return (client as GroupMgmtClient).Put<Certificate>(PATH, RESPONSE_TYPE, thatobject, objectId);
		}



		/// <summary>
		/// Generates a self-signed certificate. Used for testing only.
		/// </summary>
		/// <param name="name">
		/// Common name of the certificate.
		/// </param>
		/// <param name="subject">
		/// The subject of the certificate, in OpenSSL format.
		/// </param>
		/// <param name="dnslist">
		/// Comma-separated list of fqdn's to include as the certificate's subject alternate name(s).
		/// </param>
		/// <param name="iplist">
		/// Comma-separated list of ip addresses to include as the certificate's subject alternate name(s).
		/// </param>
		/// <param name="validDays">
		/// Number of days the certificate is valid for from the date of creation.
		/// </param>
		/// <param name="force">
		/// Force cert generation
		/// </param>
		public void Gen(string name, string subject, string dnslist, string iplist, long? validDays, bool? force)
		{
			// The outer dictionary becomes the request body, with the parameters nested under a
			// "data" key.
			var response = new Dictionary<string, object>();
			var data = new Dictionary<string, object>();

			// name is the only mandatory argument; the check runs before anything is added to the
			// body.
			if(name == null)
			{
				throw new ArgumentNullException("name is a required parameter.");
			}

			data.Add("name", name);

			// Optional arguments left null are not added, so the body carries only the keys the
			// caller supplied.
			if(subject != null)
			{
				data.Add("subject", subject);
			}

			if(dnslist != null)
			{
				data.Add("dnslist", dnslist);
			}

			if(iplist != null)
			{
				data.Add("iplist", iplist);
			}

			if(validDays != null)
			{
				// Key names use the service's snake_case spelling (valid_days), not the C#
				// parameter names.
				data.Add("valid_days", validDays);
			}

			if(force != null)
			{
				data.Add("force", force);
			}
			// The parameter map is placed under "data" only after every optional key has been
			// added.
			response.Add("data", data);
			(client as GroupMgmtClient).PostBulkAction(PATH, "gen", response);
		}


		/// <summary>
		/// Imports a certificate. This is a POST request but it does not create a new object (this request cannot be retried i.e. it is not idempotent).
		/// </summary>
		/// <param name="name">
		/// Common name of the certificate.
		/// </param>
		/// <param name="input">
		/// The certificate that needs to be imported. It should be in PEM format, and can be either intermediary, or could also contain the private part of the key.
		/// </param>
		/// <param name="fromHost">
		/// The host to obtain the certificate from.
		/// </param>
		/// <param name="trusted">
		/// If a certificate is signed by a known CA that certificate would be trusted and no action would be needed from the side of the group. However, if the certificate is a self-signed certificate then it needs to be trusted manually. if trusted is set for a certificate, then you don't need to trust the certificate manually outside the UI service or software. Select this check box, if the certificate is a self-signed certificate and needs to be trusted.
		/// </param>
		/// <param name="pkcs12">
		/// Certificate uploaded is in PKCS#12 format. If set to true, password should be set too.
		/// </param>
		/// <param name="password">
		/// Password for PKCS#12 encoded certificates.
		/// </param>
		/// <param name="force">
		/// Force cert import
		/// </param>
		public void ImportCert(string name, string input, string fromHost, bool? trusted, bool? pkcs12, string password, bool? force)
		{
			// Same body layout as Gen: parameters under "data", with nulls left out.
			var response = new Dictionary<string, object>();
			var data = new Dictionary<string, object>();

			if(name == null)
			{
				throw new ArgumentNullException("name is a required parameter.");
			}

			data.Add("name", name);

			if(input != null)
			{
				data.Add("input", input);
			}

			if(fromHost != null)
			{
				// Sent as from_host to match the service's key names.
				data.Add("from_host", fromHost);
			}

			if(trusted != null)
			{
				data.Add("trusted", trusted);
			}

			if(pkcs12 != null)
			{
				data.Add("pkcs12", pkcs12);
			}

			// The password is sent only when given; the pkcs12 flag and the password are added
			// independently of each other.
			if(password != null)
			{
				data.Add("password", password);
			}

			if(force != null)
			{
				data.Add("force", force);
			}
			response.Add("data", data);
			(client as GroupMgmtClient).PostBulkAction(PATH, "import_cert", response);
		}


		/// <summary>
		/// Returns time until the certificate expires in seconds.
		/// </summary>
		/// <param name="name">
		/// Common name of the certificate.
		/// </param>
		/// <param name="checkend">
		/// Return an HTTP 200 status code regardless of the certificate's expiration state.
		/// </param>
		/// <param name="ocsp">
		/// Check OCSP responder for verification.
		/// </param>
		public void Verify(string name, long? checkend, bool? ocsp)
		{
			// Despite its summary, this method returns nothing, so any expiry value in the reply
			// is not passed back to the caller.
			var response = new Dictionary<string, object>();
			var data = new Dictionary<string, object>();

			if(name == null)
			{
				throw new ArgumentNullException("name is a required parameter.");
			}

			data.Add("name", name);

			// checkend is a nullable long and is added only when it has a value.
			if(checkend != null)
			{
				data.Add("checkend", checkend);
			}

			if(ocsp != null)
			{
				data.Add("ocsp", ocsp);
			}
			response.Add("data", data);
			(client as GroupMgmtClient).PostBulkAction(PATH, "verify", response);
		}

	}
}
