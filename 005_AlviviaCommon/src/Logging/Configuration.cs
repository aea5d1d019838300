/*
 * Reads and rewrites Enterprise Library logging and policy-injection settings in an application
 * configuration file. Level changes go through ManageTraceSourceData, which loads the file via
 * ApplicationConfigurationFile and requires a loggingConfiguration section holding a "General"
 * trace source. When given a level, it swaps that source for a copy at the new level and saves.
 * Matching-rule changes go through SetPolicyMatchingRulesData, which clears the rules of the
 * policy named "Policy" and optionally adds replacements. Missing sections raise NWTException, and
 * a saved change may not take effect at once because configuration is cached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.MatchingRules;

using Alvivia.Common.Configuration;
using Alvivia.Common.Exceptions;
using System.Configuration;

namespace Alvivia.Common.Logging
{
    /// <summary>
    /// Manages Logging configuration files, both for enterprise library logging configuration
    /// and just the solution level logging configuration.
    /// </summary>
    public static class Configuration
    {
        #region Constants

        /// <summary>
        /// This is the category every Log write goes to. It is also the trace source whose level
        /// SetLogVerbose and SetLogDefault rewrite.
        /// </summary>
        public static readonly string _noCategorySpecified = "General";
        /// <summary>
        /// Second category that Log.EventLog writes to whenever the event is not throttled.
        /// </summary>
        public static readonly string _categoryEventLog = "EventLog";

        public static readonly string _noPolicySpecified = "Policy";

        /// <summary>
        /// SetLogDefault restores this level. Information passes Information, Warning, Error and
        /// Critical entries but not Verbose ones.
        /// </summary>
        public static readonly SourceLevels _defaultLogSourceLevel = SourceLevels.Information;

        /// <summary>
        /// Log passes priority 0 and event id 0 on every write that has no id of its own.
        /// </summary>
        public static readonly int _noPriority = 0;

        public static readonly int _noEventID = 0;

        #endregion


        #region Set Logging configuration for all TraceSources

        private const string _sectionNameLoggingConfiguration = "loggingConfiguration";
        private const string _sectionNamePolicyInjection = "policyInjection";


        /// <summary>
        /// Change configuration file's SourceLevel to Verbose
        /// </summary>
        public static void SetLogVerbose(string configurationFilename)
        {
            Configuration.SetDefaultLevel(configurationFilename, SourceLevels.Verbose);
        }


        /// <summary>
        /// Resets the General trace source to _defaultLogSourceLevel and saves the file.
        /// </summary>
        public static void SetLogDefault(string configurationFilename)
        {
            Configuration.SetDefaultLevel(configurationFilename, _defaultLogSourceLevel);
        }


        private static SourceLevels GetDefaultLevel(string configurationFilename)
        {
            return ManageTraceSourceData(configurationFilename);
        }


        private static void SetDefaultLevel(string configurationFilename, SourceLevels sourceLevel)
        {
            ManageTraceSourceData(configurationFilename, sourceLevel);
        }


        /// <summary>
        /// With sourceLevel null, this only reads the file and returns the General source's
        /// DefaultLevel. With a value, it rewrites and saves the file first. It throws NWTException
        /// when the section or the General source is missing.
        /// </summary>
        private static SourceLevels ManageTraceSourceData(string configurationFilename, SourceLevels? sourceLevel = null)
        {
            System.Configuration.Configuration config = ApplicationConfigurationFile.GetConfiguration(configurationFilename);

            // LoggingSettings is a configurationSection class
            var loggingSettings = config.GetSection(_sectionNameLoggingConfiguration) as LoggingSettings;
            if (null == loggingSettings)
            {
                String msg = String.Format("{0} section from configuration file. File is corrupted: {1}.", _sectionNameLoggingConfiguration, ApplicationConfigurationFile.Filename);
                throw new NWTException(msg);
            }
            NamedElementCollection<TraceSourceData> traceSources = loggingSettings.TraceSources;

            if (!traceSources.Contains(_noCategorySpecified))
            {
                string msg = String.Format("{0} category missing from configuration file. File is corrupted: {1}.", _noCategorySpecified, ApplicationConfigurationFile.Filename);
                throw new NWTException(msg);
            }

            if (sourceLevel != null)
            {
                NamedElementCollection<TraceListenerReferenceData> listeners = traceSources.Get(_noCategorySpecified).TraceListeners;
                if (null == listeners)
                {
                    string msg = String.Format("{0} trace listener configuration missing from configuration file: {1}", _noCategorySpecified, ApplicationConfigurationFile.Filename);
                    throw new NWTException(msg);
                }

                // The TraceSourceData is replaced rather than edited. A new one is built with the
                // requested level and the old AutoFlush setting, receives each existing listener
                // reference, and then takes the old one's place under the same name.
                TraceSourceData tsdOld = loggingSettings.TraceSources.Get(_noCategorySpecified);
                TraceSourceData tsdNew = new TraceSourceData(_noCategorySpecified, sourceLevel.Value, tsdOld.AutoFlush);
                foreach (TraceListenerReferenceData item in listeners)
                {
                    tsdNew.TraceListeners.Add(item);
                }
                // The old entry is removed before the new one is added, so only one General entry
                // remains.
                loggingSettings.TraceSources.Remove(_noCategorySpecified);
                loggingSettings.TraceSources.Add(tsdNew);

                // Calling Save() but can't insure new setting will be used immediately due at least to configuration caching.
                config.Save();
            }


            // traceSources is the same collection as loggingSettings.TraceSources. After a change,
            // this therefore returns the new level, for example Verbose after SetLogVerbose.
            return traceSources.Get(_noCategorySpecified).DefaultLevel;
        }
        #endregion Set Logging configuration for all TraceSources





        #region Set MatchingRules in Logging Config

        /// <summary>
        /// Replaces the matching rules of the default policy and saves the configuration.
        /// </summary>
        /// <param name="matchingRuleDatas">the MatchingRuleData instance to modify, or null for empty list.</param>
        private static void SetPolicyMatchingRulesData(IEnumerable<MatchingRuleData> matchingRuleDatas)
        {
            // Uses the shared ApplicationConfigurationFile.Instance rather than a file named by
            // the caller.
            System.Configuration.Configuration config = ApplicationConfigurationFile.Instance;

            // PolicyInjectionSettings is a configurationSection class.
            var policyInjectionSettings = config.GetSection(_sectionNamePolicyInjection) as PolicyInjectionSettings;
            // A missing policyInjection section throws. A missing Policy entry or a null
            // MatchingRules collection instead leaves the file unchanged and unsaved.
            if (null != policyInjectionSettings)
            {
                NamedElementCollection<PolicyData> policies = policyInjectionSettings.Policies;
                if (policies.Contains(_noPolicySpecified))
                {
                    PolicyData policyData = policies.Get(_noPolicySpecified);
                    if (null != policyData.MatchingRules)
                    {
                        // Iterate and remove
                        foreach (MatchingRuleData mrd in new List<MatchingRuleData>(policyData.MatchingRules))
                        {
                            // The rules are enumerated from a copied list, so removing them by
                            // name does not alter the collection being looped over.
                            policyData.MatchingRules.Remove(mrd.Name);
                        }

                        // add -- or empty set
                        if (null != matchingRuleDatas)
                        {
                            // With null input nothing is added, which leaves the policy with no
                            // matching rules; RemoveMatchingRulesPolicyData relies on this.
                            foreach (MatchingRuleData item in matchingRuleDatas)
                            {
                                policyData.MatchingRules.Add(item);
                            }
                        }

                        // Calling Save() but can't insure new setting will be used immediately due at least to configuration caching.
                        config.Save();
                    }
                }
            }
            else
            {
                String msg = String.Format("{0} category missing from configuration file. File is corrupted: {1}", _noCategorySpecified, ApplicationConfigurationFile.Filename);
                throw new NWTException(msg);
            }
        }


        public static void RemoveMatchingRulesPolicyData()
        {
            SetPolicyMatchingRulesData(null);
        }


        /// <summary>
        /// Puts back two rules, a namespace rule and a type rule. Each is built from only a name
        /// and a rule type.
        /// </summary>
        public static void RestoreMatchingRulesPolicyData()
        {
            List<MatchingRuleData> matchingRuleDatas = new List<MatchingRuleData>();

            // Constructs a node in a policy matching rule collection.
            MatchingRuleData mrd1 = new MatchingRuleData("Namespace Matching Rule", typeof(NamespaceMatchingRule));
            MatchingRuleData mrd2 = new MatchingRuleData("Type Matching Rule", typeof(TypeMatchingRule));

            matchingRuleDatas.Add(mrd1);
            matchingRuleDatas.Add(mrd2);

            SetPolicyMatchingRulesData(matchingRuleDatas);
        }
        #endregion Set MatchingRules in Logging Config  
    }
}
