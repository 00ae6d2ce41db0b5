/*
 * Command-line entry point that reads the first argument as a command and runs one of five
 * actions: install, uninstall, permission, deployPassword or removePassword. Each action pulls its
 * flag values with Parse, checks that the required ones are present, and then hands off to
 * APTCertUtility or APTCertPassword. Install gets the certificate either from a file path or,
 * through GetCertificateData, from a resource embedded in this assembly. Bad usage ends the
 * process with exit code -1 for a wrong argument count, an unknown command or conflicting flags,
 * and with -2 for missing required values.
 */
using System;
using System.Security;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Pritatro.Security.APTCertUtility
{
    class Program
    {
        static void Main(string[] args)
        {
            // If the first argument does not start with "/" or "-", Main does nothing and the
            // process exits with code 0.
            if(args.Length > 0 && (args[0].StartsWith("/") || args[0].StartsWith("-")))
            {
                try
                {
                    string storeName = null, storeLocation = null, userName = null;
                    // Only one leading character is removed, so "/install" and "-install" both
                    // become "install", but "--install" becomes "-install" and falls to default.
                    // The switch is case-sensitive, unlike Parse, so "/Install" is rejected as
                    // unknown.
                    string option = args[0].Substring(1);
                    switch (option)
                    {
                        case "install":
                            {
                                // Seven tokens are the command plus three flag/value pairs, for
                                // example /install -f c.pfx -r My -s LocalMachine. The -p flag is
                                // optional and is not part of this count. Environment.Exit ends
                                // the process at once, so no code after it runs.
                                if (args.Length < 7)
                                {
                                    Console.WriteLine("Inavlaid number of arguments!");
                                    Environment.Exit(-1);
                                }
                                // Parse returns null for any flag that is absent; the checks below
                                // use that null.
                                string filePath = Parse(args, "-f");
                                string fileNameNoPath = Parse(args, "-fe");
                                string filePassword = Parse(args, "-p");
                                storeName = Parse(args, "-r");
                                storeLocation = Parse(args, "-s");

                                // Exactly one certificate source must be given: -f for a path on
                                // disk, or -fe for the name of an embedded resource.
                                if (!String.IsNullOrEmpty(filePath) && !String.IsNullOrEmpty(fileNameNoPath))
                                {
                                    Console.WriteLine("Incompatible arguments! -f and -fe are mutually exclusive");
                                    Environment.Exit(-1);
                                }
                                else if (String.IsNullOrEmpty(filePath) && String.IsNullOrEmpty(fileNameNoPath))
                                {
                                    Console.WriteLine("Incompatible arguments! Either -f or -fe must be provided.");
                                    Environment.Exit(-1);
                                }

                                if (!String.IsNullOrEmpty(storeName) && !String.IsNullOrEmpty(storeLocation))
                                {
                                    // The password starts out empty. If neither -p nor
                                    // -defaultPassword is given, this empty SecureString is passed
                                    // to the import.
                                    SecureString password = new SecureString();
                                    if (!String.IsNullOrEmpty(filePassword))
                                    {
                                        for (int i = 0; i < filePassword.Length; i++)
                                            password.AppendChar(filePassword[i]);
                                        password.MakeReadOnly();
                                    }
                                    else if (IsParameterInUse(args, "-defaultPassword"))
                                    {
                                        APTCertPassword aptCertPassword = new APTCertPassword();
                                        password = aptCertPassword.Password;
                                    }

                                    if (!String.IsNullOrEmpty(filePath))
                                        APTCertUtility.ImportCertificateToStore(filePath, password, storeName, storeLocation);
                                    else if (!String.IsNullOrEmpty(fileNameNoPath))
                                        APTCertUtility.ImportCertificateToStore(GetCertificateData(fileNameNoPath), password, storeName, storeLocation);
                                }
                                else
                                {
                                    Console.WriteLine("Incorrect command line argument: ");
                                    Environment.Exit(-2);
                                }
                            }
                            break;
                        case "uninstall":
                            {
                                // Uninstall needs -n (thumbprint), -r and -s with their values,
                                // which also makes seven tokens.
                                if (args.Length < 7)
                                {
                                    Console.WriteLine("Inavlaid number of arguments!");
                                    Environment.Exit(-1);
                                }
                                string thumbprint = Parse(args, "-n");
                                storeName = Parse(args, "-r");
                                storeLocation = Parse(args, "-s");

                                if (!String.IsNullOrEmpty(thumbprint) && !String.IsNullOrEmpty(storeName) && !String.IsNullOrEmpty(storeLocation))
                                    APTCertUtility.RemoveCertificateToStore(thumbprint, storeName, storeLocation);
                                else
                                {
                                    Console.WriteLine("Incorrect command line argument: ");
                                    Environment.Exit(-2);
                                }
                            }
                            break;
                        case "permission":
                            {
                                // The count is still seven even though -a is needed as well. A
                                // missing -a is caught by the emptiness check below, which ends
                                // with exit code -2.
                                if (args.Length < 7)
                                {
                                    Console.WriteLine("Inavlaid number of arguments!");
                                    Environment.Exit(-1);
                                }
                                string thumbprint = Parse(args, "-n");
                                storeName = Parse(args, "-r");
                                storeLocation = Parse(args, "-s");
                                userName = Parse(args, "-a");

                                if (!String.IsNullOrEmpty(thumbprint) && !String.IsNullOrEmpty(storeName) && !String.IsNullOrEmpty(storeLocation) && !String.IsNullOrEmpty(userName))
                                    APTCertUtility.GrantReadPermission(thumbprint, storeName, storeLocation, userName);
                                else
                                {
                                    Console.WriteLine("Incorrect command line argument: ");
                                    Environment.Exit(-2);
                                }
                            }
                            break;
                        case "deployPassword":
                            {
                                // Three tokens are the command plus one flag/value pair.
                                if (args.Length < 3)
                                {
                                    Console.WriteLine("Inavlaid number of arguments!");
                                    Environment.Exit(-1);
                                }
                                string outDir = Parse(args, "-outDir");
                                if (!String.IsNullOrEmpty(outDir))
                                {
                                    APTCertPassword aptCertPassword = new APTCertPassword();
                                    aptCertPassword.DeployPassword(outDir);
                                }
                                else
                                {
                                    Console.WriteLine("Incorrect command line argument: ");
                                    Environment.Exit(-2);
                                }
                            }
                            break;
                        case "removePassword":
                            {
                                if (args.Length < 3)
                                {
                                    Console.WriteLine("Inavlaid number of arguments!");
                                    Environment.Exit(-1);
                                }
                                // removePassword reads its folder from -dir, while deployPassword
                                // uses -outDir.
                                string outDir = Parse(args, "-dir");
                                if (!String.IsNullOrEmpty(outDir))
                                {
                                    APTCertPassword aptCertPassword = new APTCertPassword();
                                    aptCertPassword.RemovePassword(outDir);
                                }
                                else
                                {
                                    Console.WriteLine("Incorrect command line argument: ");
                                    Environment.Exit(-2);
                                }
                            }
                            break;
                        default:
                            {
                                Console.WriteLine("Unknown command line argument: " + args[0]);
                                Environment.Exit(-1);
                            }
                            break;
                    }
                }
                catch(Exception ex)
                {
                    // Any exception, including those from the import and permission calls, is
                    // rethrown as a plain Exception that carries only the original message with
                    // "Error: " in front.
                    throw new Exception("Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Compares every token to the flag without regard to case and returns the token that
        /// follows the last match. For example, with [-f, a.pfx, -F, b.pfx] it returns "b.pfx". A
        /// flag given as the final token has no value and is ignored. Because the whole token is
        /// compared, "-f" does not match "-fe". The following token is returned even if it is
        /// itself a flag, so "-f -r" yields "-r".
        /// </summary>
        static string Parse(string[] args, string parameter)
        {
            string argValue = null;
            for(int i = 0; i < args.Length; i++)
            {
                if (String.Compare(args[i], parameter, true) == 0 && i + 1 < args.Length)
                    argValue = args[i + 1];
            }
            return argValue;
        }

        /// <summary>
        /// Returns true if any token equals the flag, ignoring case. It scans all tokens instead of
        /// stopping at the first match, and it ignores position, so a flag's value could also
        /// match.
        /// </summary>
        static bool IsParameterInUse(string[] args, string parameter)
        {
            bool isParameterInUse = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (String.Compare(args[i], parameter, true) == 0)
                    isParameterInUse = true;
            }
            return isParameterInUse;
        }

        /// <summary>
        /// Loads an embedded certificate by building the resource name "APTCertUtility.certs." plus
        /// the given file name; for example, root.cer looks up "APTCertUtility.certs.root.cer".
        /// Instead of throwing, it prints a message and returns null when the name is not found or
        /// reading fails.
        /// </summary>
        static byte[] GetCertificateData(string fileNameNoPath)
        {
            byte[] certData = null;
            Stream certStream = null;
            string resourceName = "APTCertUtility.certs." + fileNameNoPath;

            try
            {
                // Checking the list of resource names first means a path or a misspelled name
                // leads to the usage message below rather than to a null stream.
                if (Assembly.GetExecutingAssembly().GetManifestResourceNames().Contains(resourceName))
                {
                    certStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                    // A zero-length resource is skipped, which leaves certData null.
                    if (certStream != null && certStream.Length > 0)
                    {
                        // The length is cast to int before the whole stream is read in one call.
                        // Disposing the reader also closes certStream.
                        using (BinaryReader br = new BinaryReader (certStream))
                            certData = br.ReadBytes((int) certStream.Length);
                    }
                }
                else
                    Console.WriteLine("Invalid certificate fileName. Please ensure only the fileName with extenstion is provided. No path should be included.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error Reading certificate data: " + ex.Message);
            }
            finally
            {
                // This closes the stream on the paths where no reader took ownership of it, such
                // as a zero-length resource or an exception thrown before the reader was created.
                if(certStream != null)
                    certStream.Close();
            }
            return certData;
        }
    }
}
