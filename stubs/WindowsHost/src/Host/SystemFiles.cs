// Stand-in for Windows/WMI: the host's system folder (C:\Windows\system32). Under Mono
// Environment.SystemDirectory is empty, so code that reads "kernel32.dll" or "drivers\x.sys" there reads
// them relative to the working directory. This writes, into <state folder>/system32, real PE files that
// carry the version resources the host state gives them (HostState.SystemFiles), so FileVersionInfo
// reads the host's versions; a program that checks them runs with that folder as working directory.
// Mono does not map the backslash of a relative path (MONO_IOMAP maps absolute paths only), so
// "drivers\x.sys" is also linked under that literal name beside the drivers folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;

namespace System.Management.Host
{
    internal static class SystemFiles
    {
        public static string Folder
        {
            get { return Path.Combine(HostStore.Folder, "system32"); }
        }

        /// <summary>The files of a plain Windows Server 2012 R2 host with MPIO and the iSCSI initiator.</summary>
        public static Dictionary<string, string> Seed(OsInfo os)
        {
            string v = os.Version + "." + os.FileRevision;
            Dictionary<string, string> files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            files["kernel32.dll"] = v;
            foreach (string driver in new[] { "storport.sys", "classpnp.sys", "disk.sys", "partmgr.sys", "volmgr.sys", "mpio.sys", "msdsm.sys", "msiscsi.sys", "ntfs.sys", "spaceport.sys" })
            {
                files[@"drivers\" + driver] = v;
            }
            return files;
        }

        /// <summary>Writes the folder again when the state's file list differs from what is there.</summary>
        public static void Ensure(HostState s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in s.SystemFiles.OrderBy(k => k.Key, StringComparer.OrdinalIgnoreCase))
            {
                sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
            }
            string wanted = sb.ToString();
            string marker = Path.Combine(Folder, "versions.txt");
            if (File.Exists(marker) && File.ReadAllText(marker) == wanted)
            {
                return;
            }
            // Only the files of the list are written (or removed when the list dropped them); other
            // files in the folder, such as a hotfix.xml, stay.
            Directory.CreateDirectory(Folder);
            if (File.Exists(marker))
            {
                foreach (string line in File.ReadAllLines(marker))
                {
                    string key = line.Split('=')[0];
                    if (key.Length > 0 && !s.SystemFiles.ContainsKey(key))
                    {
                        string[] old = Parts(key);
                        File.Delete(Path.Combine(new[] { Folder }.Concat(old).ToArray()));
                        if (old.Length > 1 && Path.DirectorySeparatorChar != '\\')
                        {
                            unlink(Path.Combine(Folder, string.Join("\\", old)));
                        }
                    }
                }
            }
            foreach (KeyValuePair<string, string> kv in s.SystemFiles)
            {
                string[] parts = Parts(kv.Key);
                string dir = Path.Combine(new[] { Folder }.Concat(parts.Take(parts.Length - 1)).ToArray());
                Directory.CreateDirectory(dir);
                Write(dir, parts[parts.Length - 1], kv.Value);
                if (parts.Length > 1 && Path.DirectorySeparatorChar != '\\')
                {
                    // Linked through libc: with MONO_IOMAP set, .NET would map the backslash name
                    // back onto the file in the drivers folder.
                    string literal = Path.Combine(Folder, string.Join("\\", parts));
                    unlink(literal);
                    link(Path.Combine(dir, parts[parts.Length - 1]), literal);
                }
            }
            File.WriteAllText(marker, wanted);
        }

        private static string[] Parts(string key)
        {
            return key.Replace('/', '\\').Split('\\');
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int link(string oldPath, string newPath);

        [DllImport("libc", SetLastError = true)]
        private static extern int unlink(string path);

        /// <summary>Writes one PE file whose version resource carries the given file version.</summary>
        private static void Write(string dir, string fileName, string version)
        {
            AssemblyName name = new AssemblyName(Path.GetFileNameWithoutExtension(fileName)) { Version = new Version(version) };
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { version }));
            ab.DefineDynamicModule(name.Name, fileName);
            ab.DefineVersionInfoResource("Microsoft\u00ae Windows\u00ae Operating System", version, "Microsoft Corporation", "\u00a9 Microsoft Corporation. All rights reserved.", string.Empty);
            ab.Save(fileName);
        }
    }
}
