/*
 * Declares a contract for storing a user name and password per IQN: write, read with a found flag,
 * delete, keep only retained IQNs, report a file path and map targets to a flag.
 */
using System.Collections.Generic;

namespace Alvivia.Common.CHAP
{
    public interface ICHAPManager
    {
        void Write(string IQN, string UserName, string Password);
        bool Read(string IQN, out string UserName, out string Password);
        void Delete(string IQN);
        void Cleanup(ICollection<string> retainIQNs);
        string GetFilePath();
        Dictionary<string, bool> GetTargetsWithChapEntries();
    }
}
