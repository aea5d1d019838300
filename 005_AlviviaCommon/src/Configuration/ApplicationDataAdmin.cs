/*
 * Administration layer over ApplicationData that validates new connection limits, wait intervals
 * and excluded IPs before writing them to the inherited properties, plus a console self-test run
 * through Test. The setters always call the base-class validation first and assign only
 * afterwards. The tests share one master instance and repeatedly build fresh ApplicationData
 * objects under the three DataIssues modes, comparing them to the master or to each other. Most
 * checks use one pattern: call a setter with a bad value, set a flag, then throw. The catch block
 * rethrows only when that flag shows the setter did not reject the value.
 */
using System;
using System.Collections.Generic;
using Alvivia.Common.Exceptions;

namespace Alvivia.Common.Configuration
{
    public class ApplicationDataAdmin : ApplicationData
    {
        public ApplicationDataAdmin(DataIssues dataIssues)
            : base(dataIssues)
        {
        }

        /// <summary>
        /// Both maxima are validated against the same minimum before any property is written, so a
        /// failing GST value leaves all three counts unchanged, even when the VST value alone would
        /// pass.
        /// </summary>
        public void SetMinAndMaxConnectionCount(int minConnectionCount, int maxConnectionCountVST, int maxConnectionCountGST)
        {
            ValidateMinAndMaxConnectionCount(minConnectionCount, maxConnectionCountVST);
            ValidateMinAndMaxConnectionCount(minConnectionCount, maxConnectionCountGST);

            MinConnectionCount = minConnectionCount;
            MaxConnectionCountVST = maxConnectionCountVST;
            MaxConnectionCountGST = maxConnectionCountGST;
        }

        public void SetWaitIntervalInMilliseconds(int waitIntervalInMilliseconds)
        {
            ValidateWaitIntervalInMilliseconds(waitIntervalInMilliseconds);
            WaitIntervalInMilliseconds = waitIntervalInMilliseconds;
        }

        public void SetExcludedIps(IEnumerable<string> excludedIps)
        {
            // The input is copied into an array once, so a lazy sequence is enumerated only a
            // single time and validation sees exactly what gets stored. A null argument reaches
            // validation as null; the List constructor rejects null, so a null list is never
            // stored.
            var excludedIpsArray = excludedIps == null ? null : new List<string>(excludedIps).ToArray();
            ValidateExcludedIpsFormat(excludedIpsArray);
            ExcludedIps = new List<string>(excludedIpsArray);
        }

        /// <summary>
        /// Exercises the wait-interval setter at the maximum constant and at 10000, then with 9999
        /// and 600001, which the messages treat as below the minimum and above the maximum.
        /// </summary>
        private static void TestWaitIntervaleMilliseconds(ApplicationDataAdmin applicationDataAdmin)
        {
            int  testValue = MaximumWaitIntervalMilliseconds, testError = 0;
            bool testErrorAchieved = false;
            var  testApplicationDataAdmin = new ApplicationDataAdmin(DataIssues.ThrowAnError);

            Console.WriteLine("Administration testing of WaitIntervalInMilliseconds.");

            Console.WriteLine("Invoking ApplicationDataAdmin::SetWaitIntervalInMilliseconds with maximum value.");
            testApplicationDataAdmin.SetWaitIntervalInMilliseconds(testValue);
            if (testApplicationDataAdmin.WaitIntervalInMilliseconds != testValue)
            {
                var errorMessage = string.Format(
                    "WaitIntervalInMilliseconds set to {0} but property in ApplicationData type set to {1}.",
                    testValue, testApplicationDataAdmin.WaitIntervalInMilliseconds);
                throw new NWTException(errorMessage);
            }
            // After each accepted value, freshly constructed ApplicationData must still agree
            // across default, fix and reread modes.
            TestDefault_FixData_ThrowError(new ApplicationData(DataIssues.ThrowAnError), "WaitIntervalInMilliseconds");

            testValue = 10000;
            Console.WriteLine("Invoking ApplicationDataAdmin::SetWaitIntervalInMilliseconds with minimum value.");
            testApplicationDataAdmin.SetWaitIntervalInMilliseconds(testValue);
            if (testApplicationDataAdmin.WaitIntervalInMilliseconds != testValue)
            {
                var errorMessage = string.Format(
                    "WaitIntervalInMilliseconds set to {0} but property in ApplicationData type set to {1}.",
                    testValue, applicationDataAdmin.WaitIntervalInMilliseconds);
                throw new Exception(errorMessage);
            }
            TestDefault_FixData_ThrowError(new ApplicationData(DataIssues.ThrowAnError), "WaitIntervalInMilliseconds");

            Console.WriteLine("Invoking ApplicationDataAdmin::SetWaitIntervalInMilliseconds with invalid values.");
            // catch (Exception) also catches the test's own "not detected" exception.
            // testErrorAchieved is what tells the two apart: it is true only when the setter
            // returned normally, and then the failure is rethrown.
            try
            {
                testError = 9999;
                applicationDataAdmin.SetWaitIntervalInMilliseconds(testError);
                testErrorAchieved = true;
                throw new NWTException("Error not detected: WaitIntervalInMilliseconds below minimum.");
            }
            catch (Exception)
            {
                if (testErrorAchieved)
                    throw;
                Console.WriteLine("Successsfully handled validation: attempted to set WaitIntervalInMilliseconds to value that is too small.");
            }
            // The rejected value is assigned straight to the property, bypassing the setter's
            // validation, before the master comparison is repeated.
            testApplicationDataAdmin.WaitIntervalInMilliseconds = testError;
            TestDefault_FixData_ThrowError(applicationDataAdmin, "WaitIntervalInMilliseconds");

            try
            {
                testError = 600001;
                applicationDataAdmin.SetWaitIntervalInMilliseconds(testError);
                testErrorAchieved = true;
                throw new NWTException("Error not detected: WaitIntervalInMilliseconds above maximum.");
            }
            catch (Exception)
            {
                if (testErrorAchieved)
                    throw;
                Console.WriteLine("Successsfully handled validation: attempted to set WaitIntervalInMilliseconds to value that is too large.");
            }
            testApplicationDataAdmin.WaitIntervalInMilliseconds = testError;
            TestDefault_FixData_ThrowError(applicationDataAdmin, "WaitIntervalInMilliseconds");
        }

        /// <summary>
        /// Expects (2, 32, 32) and (2, 8, 32) to be accepted. It expects a maximum of 33, a maximum
        /// of -9 and a minimum of 1 to be rejected.
        /// </summary>
        private static void TestConnectionCount(ApplicationDataAdmin applicationDataAdmin)
        {
            int testMinConnectionCount = 0, testMaxConnectionCount = 0;
            bool testErrorAchieved = false;
            var testApplicationDataAdmin = new ApplicationDataAdmin(DataIssues.ThrowAnError);


            Console.WriteLine("Administration testing of MaxConnectionCount and MinConnectionCount.");

            Console.WriteLine("Invoking ApplicationDataAdmin::SetMinAndMaxConnectionCount");
            testApplicationDataAdmin.SetMinAndMaxConnectionCount(2, 32, 32);
            if (testApplicationDataAdmin.MaxConnectionCountVST != 32)
            {
                var errorMessage = string.Format(
                    "MaxConnectionCountVST set to {0} but instance set in differs {1}.",
                    32, testApplicationDataAdmin.MaxConnectionCountVST);
                throw new NWTException(errorMessage);
            }
            if (testApplicationDataAdmin.MinConnectionCount != 2)
            {
                var errorMessage = string.Format(
                    "MinConnectionCount set to {0} but instance set in differs {1}.",
                    2, testApplicationDataAdmin.MinConnectionCount);
                throw new NWTException(errorMessage);
            }
            TestDefault_FixData_ThrowError(new ApplicationData(DataIssues.ThrowAnError), "Max/Min Connection");

            // The VST and GST maxima may differ. Here 8 and 32 both pass against a minimum of 2.
            testApplicationDataAdmin.SetMinAndMaxConnectionCount(2, 8, 32);
            TestDefault_FixData_ThrowError(applicationDataAdmin, "Max/Min Connection");

            Console.WriteLine("Invoking ApplicationDataAdmin::SetMinAndMaxConnectionCount with invalid values.");
            try
            {
                testMinConnectionCount = 2;
                testMaxConnectionCount = 33;
                applicationDataAdmin.SetMinAndMaxConnectionCount(testMinConnectionCount, testMaxConnectionCount,
                    testMaxConnectionCount);
                testErrorAchieved = true;
                throw new NWTException("Error not detected: Maximum Connection Counts set to a too large value.");
            }
            catch (Exception)
            {
                if (testErrorAchieved)
                    throw;
                Console.WriteLine("Successsfully handled validation: attempted to set MaxConnectionCount to a value that is too large.");
            }
            TestDefault_FixData_ThrowError(applicationDataAdmin, "Max/Min Connection");

            // A new instance gets the rejected counts through direct property writes, which skip
            // validation, so only the comparison against the master is checked here.
            testApplicationDataAdmin = new ApplicationDataAdmin(DataIssues.ThrowAnError);
            testApplicationDataAdmin.MinConnectionCount = testMinConnectionCount;
            testApplicationDataAdmin.MaxConnectionCountVST = testMaxConnectionCount;
            testApplicationDataAdmin.MaxConnectionCountGST = testMaxConnectionCount;
            TestDefault_FixData_ThrowError(applicationDataAdmin, "MinimumConnection/MaximumConnection");


            try
            {
                testMinConnectionCount = 2;
                testMaxConnectionCount = -9;
                applicationDataAdmin.SetMinAndMaxConnectionCount(testMinConnectionCount, testMaxConnectionCount,
                    testMaxConnectionCount);
                testErrorAchieved = true;
                throw new NWTException("Error not detected: Maximum Connection Counts set to a too small value.");
            }
            catch (Exception)
            {
                if (testErrorAchieved)
                    throw;
                Console.WriteLine("Successsfully handled validation: attempted to set MaxConnectionCount to a value that is too small.");
            }
            TestDefault_FixData_ThrowError(applicationDataAdmin, "Max/Min Connection");

            testApplicationDataAdmin.MinConnectionCount = testMinConnectionCount;
            testApplicationDataAdmin.MaxConnectionCountVST = testMaxConnectionCount;
            testApplicationDataAdmin.MaxConnectionCountGST = testMaxConnectionCount;
            TestDefault_FixData_ThrowError(applicationDataAdmin, "Max/Min Connection");

            try
            {
                testMinConnectionCount = 1;
                testMaxConnectionCount = 32;
                applicationDataAdmin.SetMinAndMaxConnectionCount(testMinConnectionCount, testMaxConnectionCount,
                    testMaxConnectionCount);
                testErrorAchieved = true;
                throw new NWTException("Error not detected: Minimum Connection Counts set to an too small value.");
            }
            catch (Exception)
            {
                if (testErrorAchieved)
                    throw;
                Console.WriteLine("Successsfully handled validation: attempted to set MinimumMinConnections to a value that is too small.");
            }
            TestDefault_FixData_ThrowError(applicationDataAdmin, "Max/Min Connection");

            testApplicationDataAdmin.MinConnectionCount = testMinConnectionCount;
            testApplicationDataAdmin.MaxConnectionCountVST = testMaxConnectionCount;
            testApplicationDataAdmin.MaxConnectionCountGST = testMaxConnectionCount;
            TestDefault_FixData_ThrowError(applicationDataAdmin, "Max/Min Connection");
        }

        /// <summary>
        /// Compares two lists as unordered collections: the counts must match and each source item
        /// must appear in the destination. Duplicates are not matched one-to-one, so {a, a} against
        /// {a, b} passes.
        /// </summary>
        private static void Diff(string whoWeAre, List<string> srcValues, List<string> destinationValues)
        {
            if (srcValues.Count != destinationValues.Count)
            {
                var errorMessage = string.Format("{0}: source item count ({1}) differs from destination item count ({2})", whoWeAre,
                    srcValues.Count, destinationValues.Count);
                throw new NWTException(errorMessage);
            }
            foreach (var item in srcValues)
            {
                if (!destinationValues.Contains(item))
                {
                    var errorMessage = string.Format("{0}: source itemnot found in destination (value: {1}).",
                        whoWeAre, item);
                    throw new NWTException(errorMessage);
                }
            }
        }

        /// <summary>
        /// Expects SetExcludedIps to reject the given list. It then assigns the list directly and
        /// reruns the master comparison, unless the list or any item in it is null.
        /// </summary>
        private static void TestIncluedWithError(ApplicationDataAdmin applicationDataAdmin, string issue, IEnumerable<string> excludedIps)
        {
            bool testErrorAchieved = false;
            var  testExcludedIps   = excludedIps == null ? null : new List<string>(excludedIps);

            var testApplicationDataAdmin = new ApplicationDataAdmin(DataIssues.ThrowAnError);

            try
            {
                testApplicationDataAdmin.SetExcludedIps(testExcludedIps);
                testErrorAchieved = true;
                throw new NWTException("Error not detected: " + issue + ".");
            }
            catch (Exception)
            {
                if (testErrorAchieved)
                    throw;
                Console.WriteLine("Successfully handled validation:" + issue);
            }
            TestDefault_FixData_ThrowError(applicationDataAdmin, "ExcludedIps");
            // A null list or a null entry ends the method here, so those inputs are never assigned
            // directly.
            if (testExcludedIps == null)
                return;
            foreach (var testExcludedIp in testExcludedIps)
            {
                if (testExcludedIp == null)
                    return;
            }
            testApplicationDataAdmin.ExcludedIps = testExcludedIps;
            TestDefault_FixData_ThrowError(applicationDataAdmin, "ExcludedIps");
        }

        /// <summary>
        /// Feeds the chosen addresses to SetExcludedIps and expects IncludedIps to read back the
        /// same set, as checked by Diff. It then tries the list with an added address, a null entry
        /// and a malformed string.
        /// </summary>
        private static void TestIncluedIps(ApplicationDataAdmin applicationDataAdmin, List<string> includedIps)
        {
            var testValue = new ApplicationDataAdmin(DataIssues.ThrowAnError);

            Console.WriteLine("Invoking ApplicationDataAdmin::SetIncludedAndExcludedIps split of usable Ips.");

            testValue.SetExcludedIps(includedIps);
            var testIncludedIps = new List<string>(testValue.IncludedIps);

            Diff("Included ips in admin instance mismatch", testIncludedIps, includedIps);
            TestDefault_FixData_ThrowError(new ApplicationData(DataIssues.ThrowAnError), "IncludedIps");

            testValue.SetExcludedIps(applicationDataAdmin.IncludedIps);
            var extraIp = new List<string>(includedIps); extraIp.Add("111.111.111.111");
            testValue.SetExcludedIps(extraIp);
            TestDefault_FixData_ThrowError(testValue, "IncludedIps");

            testValue.SetExcludedIps(applicationDataAdmin.IncludedIps);
            // The null case and the malformed-string case both reuse one list. Clear plus AddRange
            // rebuilds it from includedIps each time, so the two invalid entries never appear
            // together.
            var extraNull = new List<string>(includedIps); extraNull.Add(null);
            TestIncluedWithError(applicationDataAdmin, "null value in included Ips list", extraNull);

            extraNull.Clear();
            extraNull.AddRange(includedIps); extraNull.Add("bad data here");
            TestIncluedWithError(applicationDataAdmin, "Malformed IP in included Ips list", extraNull);
            extraNull.Clear();
        }

        /// <summary>
        /// Takes every other usable host interface IP, starting with the first. For A, B, C, D, E
        /// it picks A, C and E.
        /// </summary>
        private static void TestIncluedIps(ApplicationDataAdmin applicationDataAdmin)
        {
            var  testValues = new List<string>();
            bool pickThis = true;
            foreach (var usableIp in applicationDataAdmin.UsableHostInterfaceIps)
            {
                if (pickThis) 
                    testValues.Add(usableIp);
                pickThis = !pickThis;
            }
            TestIncluedIps(applicationDataAdmin, testValues);
        }

        private static void MasterApplicationDataCompare(ApplicationData masterApplicationData,
                                                        ApplicationData candidate, string keyName)
        {
            // Diff returning false means the candidate differs from the master, so any mismatch
            // stops the test run with an exception naming the key under test.
            if (!masterApplicationData.Diff(candidate))
                throw new NWTException(String.Format("Testing={0}: ApplicationData instance does not match master version of ApplicationData.", keyName));
        }

        /// <summary>
        /// Three stages: data built with defaults must equal the master, a FixDataIfMissing build
        /// must equal those defaults, and a second FixDataIfMissing build must match as well.
        /// Together they check that repairing missing data reproduces the default values.
        /// </summary>
        private static void TestDefault_FixData_ThrowError(ApplicationData masterApplicationData, string name)
        {
            var newValue = new ApplicationData(DataIssues.UseDefaultDataIfMissing);
            MasterApplicationDataCompare(masterApplicationData, newValue, name);

            var fixedValue = new ApplicationData(DataIssues.FixDataIfMissing);
            MasterApplicationDataCompare(fixedValue, newValue, name);

            var rereadValue = new ApplicationData(DataIssues.FixDataIfMissing);
            MasterApplicationDataCompare(rereadValue, newValue, name);
        }

        /// <summary>
        /// Signature for the key-destroying helpers: each removes one configuration entry and
        /// returns its name for logging. The DataIssues argument is part of the shape TestAKey
        /// calls with.
        /// </summary>
        delegate string TestSpecificConfigData(DataIssues dataIssues);
        /// <summary>
        /// After the key is removed, building with ThrowAnError is expected to fail. A success
        /// prints nothing and does not stop the run, so only the default, fix and reread comparison
        /// that follows can fail the test.
        /// </summary>
        private static void TestAKey(ApplicationData masterApplicationData, TestSpecificConfigData removeConfigKey)
        {
            var key = removeConfigKey(DataIssues.ThrowAnError);
            Console.WriteLine("Testing key for defult, fix and reread: " + key);

            try
            {
                var dummyValue = new ApplicationData(DataIssues.ThrowAnError);
            }
            catch (Exception)
            {
                Console.WriteLine("Successfully detect missing key");
            }
            TestDefault_FixData_ThrowError(masterApplicationData, key);
        }

        /// <summary>
        /// Adapts the parameterless root-key helper to the delegate signature. The DataIssues
        /// argument is ignored.
        /// </summary>
        private static string TestingPurposesOnlyDestroyNimbleRootKeyWrapped(DataIssues dataIssue)
        {
            return TestingPurposesOnlyDestroyNimbleRootKey();
        }

        /// <summary>
        /// Removes each root, section, key and value entry in turn. After every removal, the repair
        /// path must restore data equal to the master.
        /// </summary>
        private static void TestDataIssuesSetting(ApplicationData masterApplicationData)
        {
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRootKeyWrapped);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_ConfigurationKey);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_ConnectionsKey);

            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Configuration_InstallPathKey);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Configuration_InstallPathValue);

            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_MaxConnectionsKeyVST);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_MaxConnectionsValueVST);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_MaxConnectionsKeyGST);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_MaxConnectionsValueGST);

            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_MinConnectionsKey);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_MinConnectionsValue);

            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_WaitIntervalInMillisecondsKey);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_WaitIntervalInMillisecondsValue);

            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_IncludedIPsKey);
            TestAKey(masterApplicationData, TestingPurposesOnlyDestroyNimbleRoot_Connections_IncludedIPsValue);
        }

        /// <summary>
        /// The root key is destroyed before the master is built with FixDataIfMissing. That way the
        /// master reflects freshly repaired default data, which the later comparisons rely on.
        /// </summary>
        public static void Test()
        {
            var testkey = TestingPurposesOnlyDestroyNimbleRootKey();
            Console.WriteLine("Destroy key to start fresh: " + testkey);
            var masterApplicationDataAdmin = new ApplicationDataAdmin(DataIssues.FixDataIfMissing);

            TestDataIssuesSetting(masterApplicationDataAdmin);

            TestConnectionCount(masterApplicationDataAdmin);
            TestWaitIntervaleMilliseconds(masterApplicationDataAdmin);
            TestIncluedIps(masterApplicationDataAdmin);
        }
    }
}
