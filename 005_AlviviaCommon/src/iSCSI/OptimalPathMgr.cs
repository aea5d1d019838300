/*
 * Chooses and tracks the initiator-to-target-portal paths used for a target's connections.
 * Initialize pairs initiator addresses with target portals round-robin and stores each pair as an
 * "initiator,target" string. It then trims or pads the list to the host limits from
 * ApplicationData. A parallel list of in-use flags lets callers mark paths as connected with
 * MarkInUse, fetch the still-free ones with GetUnmarkedPaths, and clear all marks with
 * ResetInUseFlag.
 */
using Alvivia.Common.Configuration;
using Alvivia.Common.Logging;
using System;
using System.Collections.Generic;
using static Alvivia.Common.iSCSI.WindowsBridge;

namespace Alvivia.Common.iSCSI
{
    public class OptimalPathMgr
    {
        ///<summary>IP Connections List - List of IP paths that will get the maximum throughput</summary>
        private List<string> _ipConnections = new List<string>();
        /// <summary>
        /// Parallel to _ipConnections: entry i says whether path i is taken. Every add and remove
        /// touches both lists, so their lengths stay equal.
        /// </summary>
        private List<bool> _ipConnectionInUse = new List<bool>();

        #region Constructors

        ///<summary>Default constructor for OptimalPathMgr object; <para>Copies the lists of the given OptimalPathMgr, if any</para></summary>
        /// <param name="optimalPathMgr"></param>
        public OptimalPathMgr(OptimalPathMgr optimalPathMgr = null)
        {
            // The copy gets its own lists, so later changes to either manager's paths or flags do
            // not affect the other.
            if (optimalPathMgr != null)
            {
                _ipConnections = new List<string>(optimalPathMgr._ipConnections);
                _ipConnectionInUse = new List<bool>(optimalPathMgr._ipConnectionInUse);
            }
        }
        #endregion Constructors

        /// <summary>
        /// Counts paths, including duplicates added to reach MinConnectionCount.
        /// </summary>
        public int Count
        {
            get { return _ipConnections.Count; }
        }

        public void Initialize(ApplicationData applicationData, Dictionary<string, InitiatorPort> itorPortsWithAccessToTargetPortals, ConnectedTarget tgt, int optimalPathCount)
        {
            _ipConnections.Clear();
            _ipConnectionInUse.Clear();
            List<string> listOfInitiatorPorts = new List<string>(itorPortsWithAccessToTargetPortals.Keys);
            listOfInitiatorPorts.Sort();
            var itorToTPMap = new Dictionary<string, List<string>>();
            foreach (string itorAddr in listOfInitiatorPorts)
            {
                Dictionary<string, TargetPortal> listOfTargetPortals = tgt.GetTargetPortalsForInitiatorPort(itorPortsWithAccessToTargetPortals[itorAddr]);
                itorToTPMap[itorAddr] = new List<string>(listOfTargetPortals.Keys);
                itorToTPMap[itorAddr].Sort();
            }

            // The pairing loop consumes each portal list with RemoveAt, so it works on a copy, and
            // each initiator-portal pair is used at most once.
            var itorToTPMapCopy = new Dictionary<string, List<string>>();
            foreach (var pair in itorToTPMap)
            {
                var key = pair.Key;
                itorToTPMapCopy[key] = new List<string>();
                foreach (var value in pair.Value)
                {
                    itorToTPMapCopy[key].Add(value);
                }
            }

            int itorIdx = 0;
            int idx;
            // Each pass gives every initiator that still has portals one path, at index itorIdx
            // modulo its remaining count; after a pass, itorIdx steps back by one. Example:
            // initiators A and B each have T1 and T2, and optimalPathCount is 2. A takes index 0
            // (T1), then B takes 1 % 2 = 1 (T2), giving A,T1 and B,T2. A pass always runs to its
            // end, so the list can exceed optimalPathCount.
            while (_ipConnections.Count < optimalPathCount)
            {
                int preCount = _ipConnections.Count;
                foreach (var pair in itorToTPMapCopy)
                {
                    string itor = pair.Key;
                    if (pair.Value.Count == 0)
                    {
                        continue;
                    }
                    idx = itorIdx % pair.Value.Count;
                    string tp = pair.Value[idx];
                    _ipConnections.Add($"{itor},{tp}");
                    _ipConnectionInUse.Add(false);
                    pair.Value.RemoveAt(idx);
                    ++itorIdx;
                }
                --itorIdx;
                // Stops when a pass adds nothing, meaning every portal list is empty, so the loop
                // ends even when optimalPathCount cannot be reached.
                if (preCount == _ipConnections.Count) break;
            }

            if (_ipConnections.Count == 0)
            {
                Log.Warning("Empty optimal path count!");
            }
            else
            {
                if (Log.IsSeverityVerbose)
                {
                    for (int i = 0; i < _ipConnections.Count; ++i)
                    {
                        string[] its = _ipConnections[i].Split(',');
                        // match Make-NwtPaths output.
                        Log.Information("Optimal Path {0,2} = {1,15} - {2,-15}", i, its[0], its[1]);
                    }
                }
            }

            // Keeps only the first MaxConnectionCountGST paths together with their flags.
            if (_ipConnections.Count > applicationData.MaxConnectionCountGST)
            {
                Log.Information("Target {0}, trimming connection count to meet host requirements, MaxConnectionCountGST={1}, OptimalConnectionCount={2}",
                    tgt.TargetName, applicationData.MaxConnectionCountGST, _ipConnections.Count);
                // Trim connection count to optimal at MaxConnectionCountGST.
                _ipConnections.RemoveRange(applicationData.MaxConnectionCountGST, _ipConnections.Count - applicationData.MaxConnectionCountGST);
                _ipConnectionInUse.RemoveRange(applicationData.MaxConnectionCountGST, _ipConnectionInUse.Count - applicationData.MaxConnectionCountGST);
            }
            else if (_ipConnections.Count > 0 && _ipConnections.Count < applicationData.MinConnectionCount)
            {
                Log.Information("Target {0}, increasing connection count to meet host requirements, MinConnectionCount={1}, OptimalConnectionCount={2}",
                    tgt.TargetName, applicationData.MinConnectionCount, _ipConnections.Count);
                // Increase connection count to at least MinConnectionCount by duplicating based on originally calculated _optimalConnectionCount list.
                int reuseIdx = 0;
                // Pads by repeating the list from its start: two paths with MinConnectionCount 5
                // become p0, p1, p0, p1, p0. An empty list is not padded.
                while (_ipConnections.Count < applicationData.MinConnectionCount)
                {
                    _ipConnections.Add(_ipConnections[reuseIdx % _ipConnections.Count]);
                    _ipConnectionInUse.Add(false);
                    ++reuseIdx;
                }
            }

            Log.Information("Target {0}, optimalPathCount={1}", tgt.TargetName, optimalPathCount);

            foreach (string conx in _ipConnections)
            {
                Log.Information("          {0}", conx);
            }
        }

        public void ResetInUseFlag()
        {
            for (int i = 0; i < _ipConnectionInUse.Count; ++i)
            {
                _ipConnectionInUse[i] = false;
            }
        }

        /// <summary>
        /// Returns the path string of every unflagged entry, in list order; a padded duplicate
        /// appears once for each unflagged copy.
        /// </summary>
        public List<string> GetUnmarkedPaths()
        {
            List<string> paths = new List<string>();
            for (int i = 0; i < _ipConnectionInUse.Count; ++i)
            {
                if (!_ipConnectionInUse[i])
                {
                    paths.Add(_ipConnections[i]);
                }
            }

            return paths;
        }

        /// <summary>
        /// Flags the first not-yet-flagged entry equal to "ipInitiator,ipTarget" and returns true.
        /// Returns false when no entry matches or every matching entry is already flagged. With
        /// duplicates, each call claims one more copy.
        /// </summary>
        public bool MarkInUse(string ipInitiator, string ipTarget)
        {
            bool legacyMode = false;
            string path = $"{ipInitiator},{ipTarget}";
            for (int i = 0; i < _ipConnections.Count; ++i)
            {
                if (_ipConnections[i] != path)
                {
                    continue;
                }

                if (!_ipConnectionInUse[i])
                {
                    _ipConnectionInUse[i] = true;
                    legacyMode = true;
                    break;
                }
            }

            return legacyMode;
        }
    }
}
