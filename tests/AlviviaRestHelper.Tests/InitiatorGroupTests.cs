using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Alvivia.RestHelper;
using PelreRix.WS;
using PelreRix.WS.V1;
using PelreRixWSV1.Tests;
using Xunit;
using static PelreRixWSV1.Tests.ScriptedArray;

namespace AlviviaRestHelper.Tests
{
    public class InitiatorGroupTests
    {
        [Fact]
        public void ReplacingKeepsTheOldAccessWhenTheNewRecordIsRefusedAsNotReplicaSafe()
        {
            using (var array = new ScriptedArray(r =>
                r.Path == "/v1/tokens" ? Answer(201, "{\"data\":{\"id\":\"tok1\",\"session_token\":\"s1\"}}")
                : r.Path.StartsWith("/v1/initiator_groups") ? Answer(200, "{\"startRow\":0,\"endRow\":1,\"totalRows\":1,\"data\":[{\"id\":\"ig1\",\"name\":\"newig\"}]}")
                : r.Path.StartsWith("/v1/volumes") ? Answer(200, "{\"startRow\":0,\"endRow\":1,\"totalRows\":1,\"data\":[{\"id\":\"vol1\",\"name\":\"vol1\",\"access_control_records\":"
                    + "[{\"id\":\"acr0\",\"initiator_group_id\":\"ig0\",\"initiator_group_name\":\"oldig\",\"apply_to\":\"both\",\"chap_user_name\":\"*\"}]}]}")
                : r.Method == "POST" ? Answer(409, "{\"messages\":[{\"code\":\"AccessControlRecordNotReplicaSafe\",\"text\":\"not replica safe\"}]}")
                : Answer(200, "{}")))
            {
                var password = new SecureString();
                foreach (char c in "secret") password.AppendChar(c);
                var client = GroupMgmtClientFactory.Create();
                client.Login("127.0.0.1", "admin", password, "tests", array.Port);

                var helper = new RESTInitiatorHelper(client);
                Assert.Throws<GroupMgmtServerException>(() => helper.AddInitiatorGroupToVolumes(new List<Volume> { new Volume { Id = "vol1", Name = "vol1" } }, "newig", true));
                Assert.DoesNotContain(array.Requests, r => r.Method == "DELETE" && r.Path.StartsWith("/v1/access_control_records"));
            }
        }
    }
}
