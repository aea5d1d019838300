/*
 * Tests that the volume and role object sets put the expected path, query and JSON body on the
 * wire, that a 404 with an empty body becomes a server exception, and that equality and hash codes
 * of data objects follow list contents. Each request test starts a ScriptedArray, logs in against
 * its port through Factory, makes one call and then reads what the array recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using PelreRix.WS;
using PelreRix.WS.V1;
using Xunit;
using static PelreRixWSV1.Tests.ScriptedArray;

namespace PelreRixWSV1.Tests
{
    public class ObjectSetRequestAndHashTests
    {
        /// <summary>
        /// Login against the array is its first request, so in these tests Requests[0] is the token
        /// request and Requests[1] is the call under test; setUp runs after login and before the
        /// object set factory is taken.
        /// </summary>
        static ObjectSetFactory Factory(ScriptedArray array, Action<IGroupMgmtClient> setUp = null)
        {
            var password = new SecureString();
            foreach (char c in "secret") password.AppendChar(c);
            var client = GroupMgmtClientFactory.Create();
            client.Login("127.0.0.1", "admin", password, "tests", array.Port);
            if (setUp != null) setUp(client);
            return client.GetV1ObjectSetFactory();
        }

        /// <summary>
        /// The token path gets a 201 with session token "s1", any path containing "/detail" gets a
        /// one-row listing whose only item is named "a", and every other path gets an empty object.
        /// </summary>
        static ScriptedArray ListingArray()
        {
            return new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? Answer(201, "{\"data\":{\"id\":\"tok-s1\",\"session_token\":\"s1\",\"app_name\":\"tests\"}}")
                : r.Path.Contains("/detail") ? Answer(200, "{\"startRow\":0,\"endRow\":1,\"totalRows\":1,\"data\":[{\"name\":\"a\"}]}")
                : Answer(200, "{}"));
        }

        [Fact]
        public void ListWithFieldsAndSearchFilterSendsTheFields()
        {
            using (var array = ListingArray())
            {
                var volumes = Factory(array).GetVolumeObjectSet().GetObjectList(
                    new HashSet<string> { "name" }, new SearchFilter("pool_name", SingleOperator.EQUALS, "p1"));

                Assert.Equal("a", volumes[0].Name);
                // The array unescapes the path before recording it, so the expected query is plain
                // text, with the fields first and then the filter.
                Assert.Equal("GET /v1/volumes/detail?fields=name&pool_name=p1", array.Requests[1].Method + " " + array.Requests[1].Path);
            }
        }

        [Fact]
        public void ValidateRbacPostsTheAction()
        {
            using (var array = ListingArray())
            {
                Factory(array).GetRoleObjectSet().ValidateRbac(1, 2, null);

                Assert.EndsWith("/actions/validate_rbac", array.Requests[1].Path);
                // The expected body holds only the two numbers, so the null third argument must
                // not appear in it.
                Assert.Equal("{\"data\":{\"object_type\":1,\"op_type\":2}}", array.Requests[1].Body);
            }
        }

        [Fact]
        public void ErrorWithoutMessagesUnderDebugLogIsAServerException()
        {
            // Every call after login gets a 404 whose body has no messages.
            using (var array = new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? Answer(201, "{\"data\":{\"id\":\"tok-s1\",\"session_token\":\"s1\",\"app_name\":\"tests\"}}")
                : Answer(404, "{}")))
            {
                // The debug log delegate discards its input; it only switches on debug logging for
                // the failing call.
                var factory = Factory(array, client => client.SetLogDelegate(GroupMgmtClientLogType.Debug, null, (u, s, a) => { }));

                Assert.Throws<GroupMgmtServerException>(() => factory.GetVolumeObjectSet().GetObject("v9"));
            }
        }

        [Fact]
        public void EqualObjectsWithSeparateListsHashAlike()
        {
            // The two errors are separate but equal default instances, and each ends up in its own
            // list.
            var messages = new[] { new NsErrorWithArguments(), new NsErrorWithArguments() };
            var asup = messages.Select(m => new NsArrayAsupDetail("a1", true, true, true, true, false, true, new List<NsErrorWithArguments> { m })).ToList();

            // These asserts pass only if equality and hashing compare the lists' contents rather
            // than the list references.
            Assert.Equal(asup[0], asup[1]);
            Assert.Equal(asup[0].GetHashCode(), asup[1].GetHashCode());

            var volumes = new[] { 1, 2 }.Select(i => new Volume { Name = "v1", Metadata = new List<NsKeyValue> { new NsKeyValue("k", "v") } }).ToList();
            Assert.Equal(volumes[0], volumes[1]);
            Assert.Equal(volumes[0].GetHashCode(), volumes[1].GetHashCode());
        }
    }
}
