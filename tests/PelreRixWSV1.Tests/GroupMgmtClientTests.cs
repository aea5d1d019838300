using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using PelreRix.WS;
using PelreRix.WS.V1;
using Xunit;
using static PelreRixWSV1.Tests.ScriptedArray;

namespace PelreRixWSV1.Tests
{
    public class GroupMgmtClientTests
    {
        static SecureString Password(string text)
        {
            var s = new SecureString();
            foreach (char c in text) s.AppendChar(c);
            return s;
        }

        static string TokenReply(string session)
        {
            // The token id is derived from the session, e.g. s1 gives tok-s1.
            return "{\"data\":{\"id\":\"tok-" + session + "\",\"session_token\":\"" + session + "\",\"app_name\":\"tests\"}}";
        }

        static IGroupMgmtClient LoggedIn(ScriptedArray array)
        {
            var client = GroupMgmtClientFactory.Create();
            client.Login("127.0.0.1", "admin", Password("secret"), "tests", array.Port);
            return client;
        }

        [Fact]
        public void LoginSendsWireNamesAndListFollowsEveryPageWithTheToken()
        {
            // The first page ends at row 2 of 3, so the client must ask again from startRow=2;
            // that page holds the last row.
            using (var array = new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? Answer(201, TokenReply("s1"))
                : r.Path.Contains("startRow=2") ? Answer(200, "{\"startRow\":2,\"endRow\":3,\"totalRows\":3,\"data\":[{\"name\":\"c\",\"access_control_records\":[{\"apply_to\":\"both\"}]}]}")
                : Answer(200, "{\"startRow\":0,\"endRow\":2,\"totalRows\":3,\"data\":[{\"name\":\"a\"},{\"name\":\"b\"}]}")))
            {
                var client = LoggedIn(array);
                var volumes = client.GetV1ObjectSetFactory().GetVolumeObjectSet()
                    .GetObjectList(new GetParams().WithFilter(new Dictionary<string, object> { { "pool_name", "p1" } }));

                Assert.Equal(new[] { "a", "b", "c" }, volumes.Select(v => v.Name));
                Assert.Equal(NsAccessApplyTo.BOTH, volumes[2].AccessControlRecords[0].ApplyTo);
                // Login uses the snake_case wire names, and the client adds sdk_name.
                Assert.Equal("{\"data\":{\"username\":\"admin\",\"password\":\"secret\",\"app_name\":\"tests\",\"sdk_name\":\"CSHARP\"}}", array.Requests[0].Body);
                // No session exists yet, so the login itself carries no token.
                Assert.False(array.Requests[0].Headers.ContainsKey("X-Auth-Token"));
                // A simple filter travels as query parameters, with startRow placed ahead of it on
                // later pages.
                Assert.Equal(new[] { "GET /v1/volumes/detail?pool_name=p1", "GET /v1/volumes/detail?startRow=2&pool_name=p1" },
                    array.Requests.Skip(1).Select(r => r.Method + " " + r.Path));
                Assert.All(array.Requests.Skip(1), r => Assert.Equal("s1", r.Headers["X-Auth-Token"]));
            }
        }

        [Fact]
        public void BodiesCarryOnlySetFieldsUnderTheirWireNames()
        {
            using (var array = new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? Answer(201, TokenReply("s1"))
                : r.Path.EndsWith("/detail") ? Answer(200, "{\"startRow\":0,\"endRow\":0,\"totalRows\":0,\"data\":[]}")
                : Answer(200, "{\"data\":{\"id\":\"v1\"}}")))
            {
                var factory = LoggedIn(array).GetV1ObjectSetFactory();
                factory.GetVolumeObjectSet().UpdateObject(new Volume { MultiInitiator = true, Description = "d" }, "v1");
                factory.GetInitiatorGroupObjectSet().CreateObject(new InitiatorGroup { Name = "ig", AccessProtocol = NsAccessProtocol.ISCSI });
                factory.GetVolumeObjectSet().GetObjectList(new GetParams().WithFilter(
                    new SearchFilter(LogicalOperator.OR, new[] { new SearchFilter("name", SingleOperator.EQUALS, "a"), new SearchFilter("name", SingleOperator.objectStartsWith, "b") })));

                // Only the fields that were set are sent, in this order.
                Assert.Equal("PUT /v1/volumes/v1 {\"data\":{\"description\":\"d\",\"multi_initiator\":true}}", array.Requests[1].Method + " " + array.Requests[1].Path + " " + array.Requests[1].Body);
                Assert.Equal("{\"data\":{\"name\":\"ig\",\"access_protocol\":\"iscsi\"}}", array.Requests[2].Body);
                // A compound filter goes as a POST to /detail with an AdvancedCriteria body
                // instead of a query string; objectStartsWith goes on the wire as startsWith.
                Assert.Equal("POST /v1/volumes/detail {\"data\":{\"_constructor\":\"AdvancedCriteria\",\"operator\":\"or\",\"criteria\":["
                    + "{\"fieldName\":\"name\",\"operator\":\"equals\",\"value\":\"a\"},{\"fieldName\":\"name\",\"operator\":\"startsWith\",\"value\":\"b\"}]},\"operationType\":\"fetch\"}",
                    array.Requests[3].Method + " " + array.Requests[3].Path + " " + array.Requests[3].Body);
            }
        }

        [Fact]
        public void ServerAnswersBecomeTheirExceptions()
        {
            using (var array = new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? Answer(201, TokenReply("s1"))
                : r.Path == "/v1/volumes" ? Answer(409, "{\"messages\":[{\"code\":\"SM_eexist\",\"text\":\"exists\",\"arguments\":{\"name\":\"v\"}}]}")
                : r.Path == "/v1/snapshot_collections" ? Answer(202, "{\"messages\":[{\"code\":\"SM_async_job_id\",\"arguments\":{\"job_id\":\"j9\"}}]}")
                : Answer(202, "{\"messages\":[{\"code\":\"SM_einprogress\",\"text\":\"busy\"}]}")))
            {
                var factory = LoggedIn(array).GetV1ObjectSetFactory();

                var conflict = Assert.Throws<GroupMgmtServerException>(() => factory.GetVolumeObjectSet().CreateObject(new Volume { Name = "v" }));
                Assert.Equal(HttpStatusCode.Conflict, conflict.HTTPStatusCode);
                Assert.True(conflict.ContainsError(HttpStatusCode.Conflict, NsError.SM_EEXIST));
                Assert.False(conflict.ContainsError(NsError.SM_ENOENT));

                // A 202 carrying SM_async_job_id becomes OperationInProgressException with the job
                // id; any other 202 message becomes AcceptedWithErrorException.
                var job = Assert.Throws<OperationInProgressException>(() => factory.GetSnapshotCollectionObjectSet().CreateObject(new SnapshotCollection { Name = "sc" }));
                Assert.Equal("j9", job.JobId);

                Assert.Throws<AcceptedWithErrorException>(() => factory.GetVolumeCollectionObjectSet().CreateObject(new VolumeCollection { Name = "vc" }));
            }

            var unreachable = GroupMgmtClientFactory.Create();
            // The port comes from a listener that is closed again, so the connection is refused. A
            // transport failure surfaces as a client exception, not a server one, and the short
            // Timeout bounds the wait.
            using (var closed = new ScriptedArray(r => null)) { unreachable.Timeout = 5000; ushort port = closed.Port; closed.Dispose(); Assert.Throws<GroupMgmtClientException>(() => unreachable.Login("127.0.0.1", "admin", Password("secret"), "tests", port)); }
        }

        [Fact]
        public void ExpiredSessionLogsInAgainOnlyOnce()
        {
            int logins = 0;
            // Logins 1 and 2 succeed with s1 and s2, and every later one is refused. The volume
            // GET is only accepted with s2.
            using (var array = new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? (++logins <= 2 ? Answer(201, TokenReply("s" + logins)) : Answer(401, "{\"messages\":[{\"code\":\"SM_http_unauthorized\"}]}"))
                : r.Headers["X-Auth-Token"] == "s2" && r.Path.StartsWith("/v1/volumes/") ? Answer(200, "{\"data\":{\"id\":\"v1\",\"name\":\"v\"}}")
                : Answer(401, "{\"messages\":[{\"code\":\"SM_http_unauthorized\"}]}")))
            {
                var client = LoggedIn(array);
                var volumes = client.GetV1ObjectSetFactory().GetVolumeObjectSet();

                // s1 is refused: one new login (s2), and the request is sent again with it.
                Assert.Equal("v", volumes.GetObject("v1").Name);
                Assert.Equal("tests", client.AppName);

                // s2 is refused too, and the next login as well: the error comes back, no loop.
                var e = Assert.Throws<GroupMgmtServerException>(() => volumes.GetObjectList());
                Assert.True(e.IsInvalidSessionException);
                // Three logins: the first, the retry after s1 is refused, and the retry after s2
                // is refused, which fails and ends the attempts.
                Assert.Equal(3, logins);
                // The last request is that refused login, sent without a token.
                Assert.False(array.Requests.Last().Headers.ContainsKey("X-Auth-Token"));
            }
        }

        [Fact]
        public void CertificateGenPostsTheCollectionAction()
        {
            using (var array = new ScriptedArray(r => r.Path == "/v1/tokens" ? Answer(201, TokenReply("s1")) : Answer(200, "{\"data\":{}}")))
            {
                // Arguments left null are left out of the body.
                LoggedIn(array).GetV1ObjectSetFactory().GetCertificateObjectSet().Gen("c1", null, null, null, 30, null);

                Assert.Equal("POST /v1/certificates/actions/gen {\"data\":{\"name\":\"c1\",\"valid_days\":30}}",
                    array.Requests[1].Method + " " + array.Requests[1].Path + " " + array.Requests[1].Body);
            }
        }

        [Fact]
        public void ListWithFieldsAndFilterSendsTheFieldsAndItsRecordsCompare()
        {
            using (var array = new ScriptedArray(r => r.Path == "/v1/tokens" ? Answer(201, TokenReply("s1"))
                : Answer(200, "{\"startRow\":0,\"endRow\":2,\"totalRows\":2,\"data\":[{\"vol_name\":\"v\"},{\"vol_name\":\"v\"}]}")))
            {
                var records = LoggedIn(array).GetV1ObjectSetFactory().GetAccessControlRecordObjectSet()
                    .GetObjectList(new HashSet<string> { "vol_name" }, new SearchFilter("vol_id", SingleOperator.EQUALS, "v1"));

                Assert.Equal("GET /v1/access_control_records/detail?fields=vol_name&vol_id=v1", array.Requests[1].Method + " " + array.Requests[1].Path);
                // Two records with the same field values compare equal.
                Assert.True(records[0].Equals(records[1]));
            }
        }
    }
}
