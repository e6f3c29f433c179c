// Test helper: drives the Active Directory stand-in of stubs/ad-ldap (stop, start, ldapadd, ldapdelete).
using System;
using System.Diagnostics;
using System.IO;

namespace ADManager.Tests
{
    internal static class DirectoryStandIn
    {
        /// <summary>
        /// Five levels up from the test output folder, so that folder must sit five levels below
        /// the one holding stubs, as tests/ADManager.Tests/bin/Debug/&lt;framework&gt; does.
        /// </summary>
        private static readonly string s_stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/ad-ldap"));

        /// <summary>
        /// The script path is quoted so a path with spaces stays one argument.
        /// </summary>
        public static void Stop() { run("bash", "\"" + s_stubs + "/ad-ldap.sh\" stop", null); }

        public static void Start() { run("bash", "\"" + s_stubs + "/ad-ldap.sh\" start", null); }

        /// <summary>
        /// The LDIF text is fed on standard input.
        /// </summary>
        public static void Add(string p_ldif) { run("ldapadd", "-x -H ldap://127.0.0.1:389/ -D CN=admin,DC=example,DC=com -w stand-in", p_ldif); }

        public static void Delete(string p_dn) { run("ldapdelete", "-x -H ldap://127.0.0.1:389/ -D CN=admin,DC=example,DC=com -w stand-in \"" + p_dn + "\"", null); }

        /// <summary>
        /// Standard input is always closed, even with nothing to write, so a tool that reads it
        /// ends instead of waiting; a non-zero exit throws and so fails the calling test.
        /// </summary>
        private static void run(string p_file, string p_arguments, string p_input)
        {
            ProcessStartInfo info = new ProcessStartInfo(p_file, p_arguments) { UseShellExecute = false, RedirectStandardInput = true };
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Write(p_input ?? string.Empty);
                process.StandardInput.Close();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(p_file + " " + p_arguments + " exited with " + process.ExitCode);
                }
            }
        }
    }
}
