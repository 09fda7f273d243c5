/*
 * Asks a registration server whether a code is valid by sending it with the app version and the
 * machine's host name, then maps marker text in the reply to an integer result. When the reply is
 * valid, updates are requested and Utils.isNT holds, an update notice in the reply is parsed into
 * a version, hash and file name and passed to getLatestUpdate. getLatestUpdate shows FormUpdate,
 * which sets a flag on a shared Token, and only then shows the updating form.
 */
using System;
using System.Net;

namespace Web_Browser
{
    public class Registration
    {
        public Registration() { }

        public void getLatestUpdate(string sentFile, string sentMD, string sentVer)
        {
            Token t = new Token();
            FormUpdate updateForm = new FormUpdate(t, sentVer);
            updateForm.ShowDialog();
            // boolean comes back in Token from updateForm,
            // determines if this form should show next
            if (t.updateSoftware == true)
            {
                // This is reached only when FormUpdate left updateSoftware true; declining the
                // update skips this step.
                FormUpdatingSoftware f = new FormUpdatingSoftware(sentFile, sentMD);
                f.ShowDialog();
            }
        }

        // possible results from check
        // returns 1 = registration validated
        // returns -1 = registration bad
        // returns -2 = registration ok, but App expired
        // returns 0 = offline
        // returns -3 = pirate
        public int checkRegistationCode(string sentReg, bool doUpate)
        {
            string host = Dns.GetHostName();
            string sentVer = String.Format("{0}", Utils.AssemblyVersion);
            string sentReg1 = sentReg;
            // The code, version and host name are appended as raw query values.
            string url = "http://www.registration-server.example/functions/checkRegistration.php?sentReg=" + sentReg1 + "&sentVer=" + sentVer + "&sentHostname=" + host;

            int result = 0;
            string sstr = "";
            try
            {
                sstr = Utils.getHTMLContents(url);
                // Markers are tested in order, so a reply containing several of them takes the
                // first matching branch.
                if (sstr.Contains("s1m0n"))
                {
                    if (doUpate && Utils.isNT)
                    {
                        if (sstr.Contains("UPDATE"))
                        {
                            int i;
                            i = sstr.IndexOf("vvv");
                            // This takes 10 characters from the start of the vvv marker; removing
                            // the 3-character marker leaves 7 characters of version.
                            string temp = sstr.Substring(i, 10);
                            string VER = temp.Replace("vvv", "");

                            i = sstr.IndexOf("md5");
                            // This skips 5 characters past the start of the md5 marker, the marker
                            // itself plus 2 more, then takes the 32-character hash.
                            string temp2 = sstr.Substring(i + 5, 32);
                            string MD = temp2.Replace("md5", "");

                            i = sstr.IndexOf("filename");
                            // This skips 10 characters past the start of the filename marker, its
                            // 8 characters plus 2 more, and takes 18 characters.
                            string temp3 = sstr.Substring(i + 10, 18);
                            string FILE = temp3.Replace("filename", "");
                            getLatestUpdate(FILE, MD, VER);
                        }
                    }

                    // The result is 1 whether or not an update was offered or accepted.
                    result = 1;
                }
                else if (sstr.Contains("n1n3"))
                {
                    result = -1;
                }
                else if (sstr.Contains("n03nc0ntrar"))
                {
                    result = -2;
                }
                else if (sstr.Contains("PIRATE"))
                {
                    result = -3;
                }
                else
                {
                    // A reply with no known marker is treated the same as being offline.
                    result = 0;
                }
            }
            catch
            {
                // Any exception, whether from the request or from the substring parsing, also
                // yields 0.
                result = 0;
            }
            return result;
        }
    }

    /// <summary>
    /// A Token is shared by reference with FormUpdate so the dialog can report choices back; only
    /// updateSoftware is read here.
    /// </summary>
    public class Token
    {
        public Token() { }
        public bool passGood;
        public bool timeAlert;
        public bool updateSoftware;
        public bool decideToRegister;
        public bool trueFalse;
    }
}
