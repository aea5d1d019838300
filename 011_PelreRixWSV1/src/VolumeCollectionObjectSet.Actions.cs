/*
 * Sends replication and bulk actions for volume collections to the group management client under
 * the shared PATH. Each method checks its required arguments, copies them into a data_params
 * dictionary under snake_case keys, nests that dictionary under a single "data" key and posts it.
 * Single-object actions name both the target id and the action. Bulk actions post to the
 * collection endpoint with no id. Methods that return a value pass a new DataWrapper of the
 * expected type for the client to fill.
 */
using System;
using System.Collections.Generic;
using RestSharp;

namespace PelreRix.WS.V1
{
    public partial class VolumeCollectionObjectSet
    {
        public void Promote (System.String id)
        {
            // arg_wrapper is the outer request body and ends up holding only the "data" entry
            // built below.
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            // Validation runs before anything is posted, so a null id throws ArgumentNullException
            // and no request is made.
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            // The id passed to PostAction is read back from data_params. It is the same string
            // added just above, and it picks the collection that the "promote" action targets.
            arg_wrapper.Add("data", data_params);
            ((GroupMgmtClient)client).PostAction (PATH, (System.String)data_params["id"], "promote", arg_wrapper);
        }
        /// <summary>
        /// Example: Demote("vc1", "rp1", null) posts {"data": {"id": "vc1",
        /// "replication_partner_id": "rp1"}} to the "demote" action on vc1.
        /// invoke_on_upstream_partner is left out because it was null.
        /// </summary>
        public void Demote (System.String id, System.String replicationPartnerId, System.Nullable<bool> invokeOnUpstreamPartner)
        {
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            // Required arguments are checked in parameter order, so when both id and
            // replicationPartnerId are null the exception names id.
            if (replicationPartnerId == null)
            {
                throw new ArgumentNullException("replicationPartnerId is a required parameter.");
            }
            data_params.Add("replication_partner_id",replicationPartnerId);
            // An optional flag is added only when it has a value, so a null leaves the key out of
            // the body rather than sending a null entry.
            if (invokeOnUpstreamPartner != null)
            {
                data_params.Add("invoke_on_upstream_partner",invokeOnUpstreamPartner);
            }
            arg_wrapper.Add("data", data_params);
            ((GroupMgmtClient)client).PostAction (PATH, (System.String)data_params["id"], "demote", arg_wrapper);
        }
        /// <summary>
        /// Takes the same two required arguments as Demote plus three optional flags. Each flag is
        /// sent only when it is non-null.
        /// </summary>
        public void Handover (System.String id, System.String replicationPartnerId, System.Nullable<bool> noReverse, System.Nullable<bool> invokeOnUpstreamPartner, System.Nullable<bool> overrideUpstreamDown)
        {
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            if (replicationPartnerId == null)
            {
                throw new ArgumentNullException("replicationPartnerId is a required parameter.");
            }
            data_params.Add("replication_partner_id",replicationPartnerId);
            if (noReverse != null)
            {
                data_params.Add("no_reverse",noReverse);
            }
            if (invokeOnUpstreamPartner != null)
            {
                data_params.Add("invoke_on_upstream_partner",invokeOnUpstreamPartner);
            }
            if (overrideUpstreamDown != null)
            {
                data_params.Add("override_upstream_down",overrideUpstreamDown);
            }
            arg_wrapper.Add("data", data_params);
            ((GroupMgmtClient)client).PostAction (PATH, (System.String)data_params["id"], "handover", arg_wrapper);
        }
        /// <summary>
        /// Same body shape as Promote: only the id is posted, this time to the "abort_handover"
        /// action.
        /// </summary>
        public void AbortHandover (System.String id)
        {
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            arg_wrapper.Add("data", data_params);
            ((GroupMgmtClient)client).PostAction (PATH, (System.String)data_params["id"], "abort_handover", arg_wrapper);
        }
        /// <summary>
        /// Unlike the void actions, this uses the generic PostAction overload and returns what the
        /// client places in the supplied NsAppServerResp wrapper.
        /// </summary>
        public NsAppServerResp Validate (System.String id)
        {
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            if (id == null)
            {
                throw new ArgumentNullException("id is a required parameter.");
            }
            data_params.Add("id",id);
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostAction <NsAppServerResp> (PATH, (System.String)data_params["id"], "validate", arg_wrapper, new DataWrapper <NsAppServerResp> ());
        }
        /// <summary>
        /// The list reference goes into the body under "list" as given. An empty list passes the
        /// null check and is sent.
        /// </summary>
        public NsResponse BulkAsyncDelete (List <NsObjectWithID> list)
        {
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data_params.Add("list",list);
            arg_wrapper.Add("data", data_params);
            // PostBulkAction takes no id, so the action is addressed to the collection endpoint
            // rather than to one object.
            return ((GroupMgmtClient)client).PostBulkAction <NsResponse> (PATH, "bulk_async_delete", arg_wrapper, new DataWrapper<NsResponse>());
        }
        public NsResponse BulkAsyncPromote (List <NsObjectWithID> list)
        {
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data_params.Add("list",list);
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostBulkAction <NsResponse> (PATH, "bulk_async_promote", arg_wrapper, new DataWrapper<NsResponse>());
        }
        /// <summary>
        /// Each entry is an NsVolumeCollectionDemoteAttr, so per-item settings travel inside the
        /// list rather than as method arguments.
        /// </summary>
        public NsResponse BulkAsyncDemote (List <NsVolumeCollectionDemoteAttr> list)
        {
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data_params.Add("list",list);
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostBulkAction <NsResponse> (PATH, "bulk_async_demote", arg_wrapper, new DataWrapper<NsResponse>());
        }
        /// <summary>
        /// Same shape as BulkAsyncDemote, with NsVolumeCollectionHandoverAttr entries and the
        /// "bulk_async_handover" action.
        /// </summary>
        public NsResponse BulkAsyncHandover (List <NsVolumeCollectionHandoverAttr> list)
        {
            var arg_wrapper = new Dictionary <System.String, object>();
            var data_params = new Dictionary <System.String, object>();
            if (list == null)
            {
                throw new ArgumentNullException("list is a required parameter.");
            }
            data_params.Add("list",list);
            arg_wrapper.Add("data", data_params);
            return ((GroupMgmtClient)client).PostBulkAction <NsResponse> (PATH, "bulk_async_handover", arg_wrapper, new DataWrapper<NsResponse>());
        }
    }
}
