/*
 * Tests the REST helper library in two ways. Its static name, time and error utilities are called
 * directly. Its array calls go to a ScriptedArray that answers each request through a lambda
 * returning a status and body. Each array test logs in through LoggedIn, which consumes a Token
 * reply, then drives a helper and checks both the result and the requests the array recorded. The
 * lambdas keep state in captured variables, so later answers can depend on what was sent before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using Alvivia.Common.DataType;
using Alvivia.RestHelper;
using PelreRix.WS;
using PelreRix.WS.V1;
using PelreRixWSV1.Tests;
using Xunit;
using static PelreRixWSV1.Tests.ScriptedArray;

namespace AlviviaRestHelper.Tests
{
    public class RESTHelperTests
    {
        static IGroupMgmtClient LoggedIn(ScriptedArray array)
        {
            // Login takes a SecureString, so the password is built one character at a time; the
            // client logs in to the scripted array's port.
            var password = new SecureString();
            foreach (char c in "secret") password.AppendChar(c);
            var client = GroupMgmtClientFactory.Create();
            client.Login("127.0.0.1", "admin", password, "tests", array.Port);
            return client;
        }

        static Tuple<int, string> Token()
        {
            // The login reply: status 201 with session token s1, given to every request for
            // /v1/tokens.
            return Answer(201, "{\"data\":{\"id\":\"tok1\",\"session_token\":\"s1\"}}");
        }

        static Message Msg(string code)
        {
            return new Message { Code = code, Text = code + " text" };
        }

        [Fact]
        public void UniqueNamesDifferAndFitTheLength()
        {
            string a = RESTHelperBase.GenerateUniqueName("snap", 215);
            string b = RESTHelperBase.GenerateUniqueName("snap", 215);
            // Two names from the same base differ, so the unique part is made anew on each call.
            Assert.NotEqual(a, b);
            Assert.StartsWith("snap-", a);

            // A long base name is cut, the unique part is kept.
            string longName = RESTHelperBase.GenerateUniqueName(new string('v', 300), 215);
            // A 300-character base is cut so that the whole name, including its 36-character GUID
            // at the end, is exactly 215 long.
            Assert.Equal(215, longName.Length);
            Assert.True(Guid.TryParse(longName.Substring(215 - 36), out Guid unused));

            // An access path folder gets the unique part without a hyphen.
            Assert.Matches(@"^C:\\data\\temp\\[0-9a-f-]{36}$", RESTHelperBase.GenerateUniqueName(@"C:\data\temp\", 215));

            // With limit 8 and suffix "-x", "host-1234" keeps its first 6 characters and adds the
            // 2-character suffix, giving "host-1-x". A name within the limit and an empty suffix
            // stay unchanged.
            Assert.Equal("host-1-x", RESTHelperBase.FitNameToLength("host-1234", 8, "-x"));
            Assert.Equal("host-1234", RESTHelperBase.FitNameToLength("host-1234", 64, string.Empty));
        }

        [Fact]
        public void UnixTimesConvertThroughLocalTime()
        {
            // Zero seconds maps to the local time of the Unix epoch, so the expectation holds in
            // any time zone.
            DateTime epochLocal = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();
            Assert.Equal(epochLocal, RESTHelperBase.UnixDateTimeToCShapLocalDateTime(0));
            // Converting to local time and back returns the same seconds.
            Assert.Equal(1700000000, RESTHelperBase.CShapLocalDateTimeToUnixDateTimeUTC(RESTHelperBase.UnixDateTimeToCShapLocalDateTime(1700000000)));

            Assert.True(RESTHelperBase.IsValidUnixDateTime(epochLocal));
            // The valid range starts at the epoch and ends before int.MaxValue + 1 seconds.
            Assert.False(RESTHelperBase.IsValidUnixDateTime(epochLocal.AddSeconds(-1)));
            Assert.False(RESTHelperBase.IsValidUnixDateTime(RESTHelperBase.UnixDateTimeToCShapLocalDateTime((long)int.MaxValue + 1)));
        }

        [Fact]
        public void SpecificErrorRecordIsTheMessageBeyondTheHttpStatus()
        {
            var both = new GroupMgmtServerException(null, HttpStatusCode.Conflict, new MessageList(new List<Message> { Msg("SM_http_conflict"), Msg("SM_eexist") }));
            var statusOnly = new GroupMgmtServerException(null, HttpStatusCode.Unauthorized, new MessageList(new List<Message> { Msg("SM_http_unauthorized") }));
            var none = new GroupMgmtServerException(null, HttpStatusCode.InternalServerError, new MessageList());

            // With a status message plus a further message, the further one is picked. With only
            // the status message, that one is returned. With no messages, the result is null.
            Assert.Equal("SM_eexist", RESTHelperBase.GetSpecificErrorRecord(both).Code);
            Assert.Equal("SM_http_unauthorized", RESTHelperBase.GetSpecificErrorRecord(statusOnly).Code);
            Assert.Null(RESTHelperBase.GetSpecificErrorRecord(none));
        }

        [Fact]
        public void FeaturesFollowTheArrayOSVersion()
        {
            string version = "4.3.0.0-123";
            // The lambda reads version as each request arrives, so changing the variable changes
            // what the next /versions call returns.
            using (var array = new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? Token()
                : Answer(200, "{\"data\":[{\"name\":\"v1\",\"software_version\":\"" + version + "\"}]}")))
            {
                var helper = new RESTSnapshotHelper(LoggedIn(array));
                helper.SetArrayFeatures();
                Assert.False(helper.IsFeatureSupported(ArrayFeature.SnapshotGetWithPoolNameSupport));
                Assert.False(helper.IsFeatureSupported(ArrayFeature.FeatureGST));

                version = "5.10.1.0-1";
                helper.SetArrayFeatures();
                Assert.True(helper.IsFeatureSupported(ArrayFeature.SnapshotGetWithPoolNameSupport));
                Assert.True(helper.IsFeatureSupported(ArrayFeature.FeatureGST));
                Assert.False(helper.IsFeatureSupported(ArrayFeature.FeatureVVols));
                // The last recorded request shows that the features came from a fresh GET
                // /versions.
                Assert.Equal("GET /versions", array.Requests.Last().Method + " " + array.Requests.Last().Path);
            }

            var any = new RESTHelperBase();
            // Version parts compare as numbers, so 4.10 counts as at least 4.3 although "4.10"
            // sorts before "4.3" as text. 4.2.9 is below, and an empty version fails.
            Assert.True(any.IsAlviviaOSVersionGreaterOrEqual("4.3", "4.10.0.0-1"));
            Assert.False(any.IsAlviviaOSVersionGreaterOrEqual("4.3", "4.2.9"));
            Assert.False(any.IsAlviviaOSVersionGreaterOrEqual("4.3", string.Empty));
        }

        [Fact]
        public void SnapshotNameRetryRequestIsRetriedOnlyWithANewName()
        {
            var posted = new List<string>();
            using (var array = new ScriptedArray(r =>
            {
                if (r.Path == "/v1/tokens") return Token();
                if (r.Method == "POST")
                {
                    // Takes the value after the first "name":" in the body as the posted snapshot
                    // name.
                    string name = r.Body.Split(new[] { "\"name\":\"" }, StringSplitOptions.None)[1].Split('"')[0];
                    posted.Add(name);
                    // The first request is answered with a retry request, a third one with another error.
                    return posted.Count == 1 ? Answer(409, "{\"messages\":[{\"code\":\"E_UNIQUE_NAME_RETRY_NEEDED\",\"text\":\"retry\"}]}")
                         : posted.Count == 2 ? Answer(201, "{\"data\":{\"id\":\"snap1\",\"name\":\"" + name + "\"}}")
                         : Answer(400, "{\"messages\":[{\"code\":\"SM_invalid_arg\",\"text\":\"stop\"}]}");
                }
                // Every GET is answered with a one-row page holding snap1.
                return Answer(200, "{\"startRow\":0,\"endRow\":1,\"totalRows\":1,\"data\":[{\"id\":\"snap1\",\"name\":\"x\",\"online\":true}]}");
            }))
            {
                var helper = new RESTVolumeHelper(LoggedIn(array));
                var volume = new Volume { Id = "vol1", Name = "vol1" };

                // The retry request makes the helper post again under a new generated name; the
                // third, failing answer is never reached.
                Snapshot snap = helper.CreateVolumeSnapshot(volume, "daily", true, true, 5);
                Assert.Equal("snap1", snap.Id);
                Assert.Equal(2, posted.Count);
                Assert.NotEqual(posted[0], posted[1]);

                // With the exact name asked for, the same request would be sent again: it fails instead.
                posted.Clear();
                // The extra true asks for the exact name, so the helper posts once and throws the
                // retry error instead of changing the name.
                var ex = Assert.Throws<GroupMgmtServerException>(() => helper.CreateVolumeSnapshot(volume, "exact", true, true, 5, true));
                Assert.True(ex.ContainsError(NsError.E_UNIQUE_NAME_RETRY_NEEDED));
                Assert.Equal(new[] { "exact" }, posted);
            }
        }

        [Fact]
        public void ReplacingKeepsTheOldAccessWhenTheNewRecordIsRefusedAsNotReplicaSafe()
        {
            // Group lookups return the new group, the volume holds one record for oldig, and
            // posting the new record is refused with AccessControlRecordNotReplicaSafe; other
            // calls succeed with an empty body.
            using (var array = new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? Token()
                : r.Path.StartsWith("/v1/initiator_groups") ? Answer(200, "{\"startRow\":0,\"endRow\":1,\"totalRows\":1,\"data\":[{\"id\":\"ig1\",\"name\":\"newig\"}]}")
                : r.Path.StartsWith("/v1/volumes") ? Answer(200, "{\"startRow\":0,\"endRow\":1,\"totalRows\":1,\"data\":[{\"id\":\"vol1\",\"name\":\"vol1\",\"access_control_records\":"
                    + "[{\"id\":\"acr0\",\"initiator_group_id\":\"ig0\",\"initiator_group_name\":\"oldig\",\"apply_to\":\"both\",\"chap_user_name\":\"*\"}]}]}")
                : r.Method == "POST" ? Answer(409, "{\"messages\":[{\"code\":\"AccessControlRecordNotReplicaSafe\",\"text\":\"not replica safe\"}]}")
                : Answer(200, "{}")))
            {
                var helper = new RESTInitiatorHelper(LoggedIn(array));
                Assert.Throws<GroupMgmtServerException>(() => helper.AddInitiatorGroupToVolumes(new List<Volume> { new Volume { Id = "vol1", Name = "vol1" } }, "newig", true));
                // No DELETE of an access control record was sent, so the volume keeps oldig's
                // access after the failed replacement.
                Assert.DoesNotContain(array.Requests, r => r.Method == "DELETE" && r.Path.StartsWith("/v1/access_control_records"));
            }
        }
    }
}
