/*
 * Static helpers and global state shared by the browser's forms: the site whitelist and history
 * lists, OS and mode flags, and install paths read from the registry. The time-limit methods chain
 * together: getTimeOfSession, then getRunningTimeForDay, then amIOverTimeForDay, then
 * check_if_i_am_over_time_limit, all reading minutes and dates from Settings1.Default.
 * isSiteAllowed reduces a URL to its host and matches host labels against gotDomainOnly of each
 * whitelist entry. Page text comes from getHTMLContents, which analyzeURL scans for listed words.
 * Some calls must come first: setWinVer before refreshExplorer, setFilePaths before the path
 * fields are used, and doSplash before checkIfDefaultBrowser, which disposes sp.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Net;
using SHDocVw;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Web_Browser {
    static class Utils {

        #region declarations
        /// <summary>
        /// Whitelist of full URLs, newest first after addWebsite; isSiteAllowed compares against a
        /// label of each entry, and Settings saves and restores it.
        /// </summary>
        public static ArrayList webSites = new System.Collections.ArrayList();
        /// <summary>
        /// Pages visited today; retrieveSettings restores it only when the saved date is today.
        /// </summary>
        public static ArrayList history = new System.Collections.ArrayList();
        public static ArrayList navHistory = new System.Collections.ArrayList();
        public static ArrayList navForwardHistory = new System.Collections.ArrayList();
        /// <summary>
        /// Created by doSplash; checkIfDefaultBrowser reads IsDisposed on it, so it must be set by
        /// then.
        /// </summary>
        public static splash sp;//for splash page at load
        /// <summary>
        /// Cached copy of the "rval" registry counter, refreshed by trialNumsLeft and
        /// trialIncrementNum.
        /// </summary>
        public static int TRIAL_RUNS;//how many runs on a trial version
        public static bool TRIAL_PERIOD = true; //indicates a trail mode period
        /// <summary>
        /// Set by setFilePaths; FILES_DIR always ends with a backslash, and the other two paths are
        /// built from it.
        /// </summary>
        public static string INI_FILE;
        public static string FILES_DIR;//indicates where the software has been installed
        public static string EXE_PATH;//indicates where the software has been installed
        public static bool IMAGE_DIR_EXIST = true;
        public static bool endNow = false;
        public static bool usedNavButton = false;
        /// <summary>
        /// Set once by setWinVer and never cleared; refreshExplorer picks its command from isXP and
        /// is2k.
        /// </summary>
        public static bool isNT, isXP, is2k;
        /// <summary>
        /// When true, the time-limit password dialog opens with its close button disabled.
        /// </summary>
        public static bool isSafe = false;
        public static bool startInFullScreen = false;
        public static bool OPEN_IE = false;
        /// <summary>
        /// Set by hasMacromediaInfo; SHOCKWAVE is only ever set to true there, never reset.
        /// </summary>
        public static bool FLASH = false;
        public static bool SHOCKWAVE = false;
        /// <summary>
        /// When true, disable_enable_browsers and the time-limit check skip the password prompt.
        /// </summary>
        public static bool PARENTAL_MODE = false;
        /// <summary>
        /// Raised just before Application.Exit when the time ran out and no valid password was
        /// given.
        /// </summary>
        public static bool TIME_UP_ENABLE_CLOSE_FULLSCREEN = false;

        public static int key;
        public static string[] defaultSites = {
                                                  "http://www.disney.com",
                                                  "http://www.mcgruff.com",
                                                  "http://www.nickjr.com",
                                                  "http://www.pbskids.org",
                                                  "http://www.wikipedia.com",
                                                  "http://www.funbrain.com",
                                                  "http://www.timeforkids.com/TFK/",
                                                  "http://www.yahooligans.com/",
                                                  "http://www.eduplace.com/kids/",
                                                  "http://www.howstuffworks.com",
                                                  "http://www.funschool.com",
                                                  "http://ferryhalim.com/orisinal/",
                                                  "http://www.brivinia.com/kidsPortal/",
                                                  "http://www.sesamestreet.com"
                                              };
        /// <summary>
        /// Fixed entries that isSiteAllowed accepts in addition to the user's whitelist, matched
        /// the same way through gotDomainOnly.
        /// </summary>
        public static string[] bramevan_approved_webSites = {
                                                  "http://www.dictionary.com/",
                                                  "http://www.thesaurus.com/",
                                                  "http://www.familysite.example/",
                                                  "http://www.nces.ed.gov.com/",
                                                  "http://www.paypal.com/",
                                                  "https://www.paypal.com/"
                                              };


        #endregion
        #region SetProcessWorkingSetSize

        /// <summary>
        /// Called by FlushMemory on the current process after a full garbage collection.
        /// </summary>
        [DllImport ("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize (
            IntPtr proc,
            int min,
            int max
            );
        #endregion

        [DllImport ("User32.dll",CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hWnd, short cmdShow);

        /// <summary>
        /// Used by TaskBar to locate the shell tray window by its class name.
        /// </summary>
        [DllImport ("User32.dll",CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        #region methods

        /// <summary>
        /// Starts the policy-refresh command that matches the flags from setWinVer and returns
        /// without waiting for it; if neither flag is set, for example before setWinVer runs or on
        /// a non-NT system, nothing is started.
        /// </summary>
        public static void refreshExplorer () {
            if (isXP) {
                Process.Start ("gpupdate");
            } else if (is2k) {
                Process.Start ("secedit.exe","/refreshpolicy machine_policy /enforce");
            }
        }
        #region addWebsiteNow

        private static void addWebsiteNow (string sentURL) {
            // Index 0 keeps the newest entry first; duplicates are not checked.
            webSites.Insert (0,sentURL);
        }
        #endregion
        #region addWebsite
        /// <summary>
        /// Prefixes a scheme through makeBetterURL, then uses WebRequest.Create only to validate
        /// the address, since no request is sent until a response is asked for. A malformed URI or
        /// an unsupported scheme throws, which shows a message and returns false; otherwise the URL
        /// joins the whitelist and true is returned.
        /// </summary>
        public static bool addWebsite (string sentURL) {
            string fixedURL;
            fixedURL = makeBetterURL (sentURL);

            try {
                System.Net.WebRequest.Create (fixedURL);
                addWebsiteNow (fixedURL);
                return true;
            } catch (Exception e) {
                MessageBox.Show ("The URL (website) you entered is not valid: " + e.Message );
                return false;
            }
        }
        #endregion
        #region FlushMemory
        /// <summary>
        /// WaitForPendingFinalizers lets finalizers release their objects before the working-set
        /// call; that call is only made on NT platforms.
        /// </summary>
        public static void FlushMemory () {
            System.GC.Collect ();
            System.GC.WaitForPendingFinalizers ();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
                SetProcessWorkingSetSize (System.Diagnostics.
                    Process.GetCurrentProcess ().Handle, -1, -1);
            }
        }
        #endregion
        #region Taskbar
        /// <summary>
        /// Finds the tray window by class name and passes it one of two show commands, chosen by
        /// blnShow.
        /// </summary>
        public static void TaskBar (bool blnShow) {
            IntPtr hWindow;
            hWindow = FindWindow ("Shell_TrayWnd","");
            if (blnShow)
                ShowWindow (hWindow,5);
            else
                ShowWindow (hWindow,0);
        }

        #endregion
        #region splash
        /// <summary>
        /// Refresh paints the splash immediately, before any message loop runs, and the sleep keeps
        /// it visible for 700 ms while blocking the calling thread.
        /// </summary>
        public static void doSplash () {
            sp = new splash();
            sp.Show();
            sp.Refresh();
            System.Threading.Thread.Sleep(700);
        }//end doSplash
        #endregion

        #region setFilePath
        /// <summary>
        /// Reads the install folder from the installLoc value under the program's LocalMachine key;
        /// CreateSubKey creates the key if absent. If the value is missing (ToString on null
        /// throws), the key cannot be opened, or the folder text lacks a fixed substring, all three
        /// paths fall back to one hard-coded folder.
        /// </summary>
        public static void setFilePaths() {
            try {
                RegistryKey rkLM = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");

                FILES_DIR = rkLM.GetValue("installLoc").ToString() + "\\";
                EXE_PATH = Utils.FILES_DIR + "KidSafeBrowser.exe";
                INI_FILE = Utils.FILES_DIR + "xEfdd.dll";
                if (!FILES_DIR.Contains("rowser")) {
                    FILES_DIR = "C:\\PROGRA~1\\BriviNia\\";
                    INI_FILE = Utils.FILES_DIR + "xEfdd.dll";
                    EXE_PATH = Utils.FILES_DIR + "KidSafeBrowser.exe";
                }
            } catch {
                FILES_DIR = "C:\\PROGRA~1\\BriviNia\\";
                INI_FILE = Utils.FILES_DIR + "xEfdd.dll";
                EXE_PATH = Utils.FILES_DIR + "KidSafeBrowser.exe";
            }

        }//end setFilePaths
        #endregion

        #region trialNumOfSchools
        /// <summary>
        /// Returns the stored run counter as is, without computing anything from it; a missing or
        /// non-numeric rval value throws to the caller.
        /// </summary>
        public static int trialNumsLeft () {

            RegistryKey rkLM = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");

            TRIAL_RUNS = Convert.ToInt32 (rkLM.GetValue("rval").ToString());

            return TRIAL_RUNS;
        }//end trial....
        #endregion

        #region trialIncrementNumOfSchools
        /// <summary>
        /// Reads rval, adds one and writes it back as an integer, so a stored 4 becomes 5 and 5 is
        /// returned; read failures throw to the caller.
        /// </summary>
        public static int trialIncrementNum () {

            RegistryKey rkLM = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");

            TRIAL_RUNS = Convert.ToInt32 (rkLM.GetValue("rval").ToString());

            TRIAL_RUNS = TRIAL_RUNS +1;

            rkLM.SetValue ("rval", TRIAL_RUNS);

            return TRIAL_RUNS;
        }//trialIncrementNumOfSchools

        #endregion

        #region Check for Search Engine
        /// <summary>
        /// Matches fixed host fragments anywhere in the raw sentURL text, including its path or
        /// query. On a match it shows FormWarning modally with the normalized URL and returns true;
        /// otherwise it returns false without any UI.
        /// </summary>
        public static bool isSearchEngine(string sentURL) {
            string URL;
            URL = Utils.makeBetterURL (sentURL);

            if (sentURL.Contains ("google.com") || sentURL.Contains ("yahoo.com") ||
                sentURL.Contains ("msn.com") || sentURL.Contains ("lycos.com") ||
                sentURL.Contains("myspace.com") || sentURL.Contains ("altavista.com")) {

                FormWarning FW = new FormWarning(URL);
                FW.ShowDialog();
                return true;
            } else
                return false;
        }
        #endregion

        #region makeBetterURL
        public static string makeBetterURL (string value) {
            if (!value.StartsWith ("http"))
                value = "http://" +value;

            return value;
        }
        #endregion

        #region sendError
        /// <summary>
        /// Sends an error report as a GET query that carries the registration and host name. Each
        /// '&amp;' becomes 'A' so the text cannot start extra query parameters; nothing else is
        /// encoded. The response is closed unread, and every failure is swallowed, so callers never
        /// see an exception. As a side effect, Settings1.Default.version is set to the running
        /// assembly's version.
        /// </summary>
        public static void sendError (string sentError) {
            string hostName;
            HttpWebRequest HttpWReq;

            hostName = System.Net.Dns.GetHostName ();
            Settings1.Default.version = Utils.AssemblyVersion;

            sentError = sentError + "--(reg: " + Settings1.Default.registration + " -- hostname: " + hostName + ")--" ;
            sentError = sentError.Replace ('&', 'A');

            string fullURLMKB = "http://www.brivinia.com/send_error.php?sentReg=" + Settings1.Default.registration + "&sentError=" + sentError;

            //send data
            try {
                HttpWReq = (HttpWebRequest)System.Net.WebRequest.Create (fullURLMKB);

                HttpWReq.AllowAutoRedirect = false;
                HttpWebResponse webResp = (HttpWebResponse)HttpWReq.GetResponse ();
                webResp.Close ();

            } catch (Exception) {
            }
        }
        #endregion
        #region readRegistryMacromedia
        /// <summary>
        /// Sets FLASH when either of two player registry keys exists and SHOCKWAVE when any of the
        /// version 8 to 12 keys does, then returns true only when both flags are set. A registry
        /// error shows a message box, and the result then rests on the flags as they stood.
        /// </summary>
        public static bool hasMacromediaInfo () {
            try {
                RegistryKey readRegKeyFPCU = Registry.CurrentUser.OpenSubKey (@"Software\Macromedia\FlashPlayer");
                RegistryKey readRegKeyFPIMG = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\ActiveX Compatibility\{D27CDB6E-AE6D-11CF-96B8-444553540000}");

                if (readRegKeyFPCU != null || readRegKeyFPIMG != null) {
                    FLASH = true;
                } else
                    FLASH = false;

                   RegistryKey readRegSW8 = Registry.CurrentUser.OpenSubKey (@"Software\Macromedia\Shockwave 8");
                   RegistryKey readRegSW9 = Registry.CurrentUser.OpenSubKey (@"Software\Macromedia\Shockwave 9");
                   RegistryKey readRegSW10 = Registry.CurrentUser.OpenSubKey (@"Software\Macromedia\Shockwave 10");
                   RegistryKey readRegSW11 = Registry.CurrentUser.OpenSubKey (@"Software\Macromedia\Shockwave 11");
                   RegistryKey readRegSW12 = Registry.CurrentUser.OpenSubKey (@"Software\Macromedia\Shockwave 12");

                    if (readRegSW8 != null || readRegSW9 != null || readRegSW10 != null ||
                        readRegSW11 != null || readRegSW12 != null) {
                        SHOCKWAVE = true;
                    }

            } catch (Exception e3) {
                MessageBox.Show ("Error in querying for Flash and Shockwave: " + e3);
            }

            if (SHOCKWAVE && FLASH)
                return true;
            else
                return false;

        }//end
        #endregion

        #region disable_enable...
        /// <summary>
        /// This will disable or enable browsers
        /// </summary>
        public static void disable_enable_browsers () {
            // Token is shared with FormNeedPassword, which sets passGood; in parental mode it is
            // set directly and no prompt appears.
            Token tk = new Token();

                if (!PARENTAL_MODE){
                    FormNeedPassword fnp = new FormNeedPassword (tk);
                    fnp.ShowDialog();
                } else
                    tk.passGood = true;

                if (tk.passGood) {
                    FormDisableBrowsers fdb = new FormDisableBrowsers ();
                    fdb.ShowDialog();
                }
        }//end disable_enable_browsers
        #endregion
        #region createMyDate
        /// <summary>
        /// Builds an eight-digit local date, year then two-digit month and day, so month 3 day 9
        /// gives the year followed by "0309"; digits in this order sort by date.
        /// </summary>
        public static string createMyDate () {
            DateTime time = DateTime.Now;
            string year, month, day;
            string myCompleteDate;

            year = time.Year.ToString();
            month = time.Month.ToString("00");
            day = time.Day.ToString("00");
            myCompleteDate = year + month + day;

            return myCompleteDate;

        }
        #endregion

        #region isNewDay

        /// <summary>
        /// Any stored value other than today's exact text counts as a new day, including null,
        /// since string CompareTo(null) is positive.
        /// </summary>
        public static bool isNewDay (string sentDate) {
            string myDate = Utils.createMyDate();

            if (myDate.CompareTo (sentDate) == 0)
                return false;
            else
                return true;
        }
        #endregion

        #region getTimeOfSession

        /// <summary>
        /// Minutes since Settings1.Default.timeUserBegan as text, fractional; a start 90 seconds
        /// ago gives "1.5".
        /// </summary>
        public static string getTimeOfSession () {
            DateTime dtNow = System.DateTime.Now;
            DateTime dtBegan = Settings1.Default.timeUserBegan;

            TimeSpan tspanResults = dtNow.Subtract (dtBegan);
            string toReturn = tspanResults.TotalMinutes.ToString();

            return toReturn;
        }
        #endregion
        #region getRunningTimeForDay

        /// <summary>
        /// Adds this session's minutes to the day's saved minutes, so "1.5" plus a timeSoFar of
        /// "30" gives 31.5; both parses use the current culture, the same one ToString used.
        /// </summary>
        public static double getRunningTimeForDay () {
            double ttlMins = double.Parse(Utils.getTimeOfSession())
                + double.Parse (Settings1.Default.timeSoFar);

            return ttlMins;
        }

        #endregion

        #region amIOverTimeForDay

        public static bool amIOverTimeForDay () {
            double currentTime = Utils.getRunningTimeForDay();
            double timeLimit = Double.Parse (Settings1.Default.timeLimit);


            // Reaching the limit exactly counts as over: a limit of "30" with 30.0 minutes used
            // returns true.
            if (currentTime >= timeLimit)
                return true;

            return false;
        }
        #endregion
        #region checkifI...

        public static void check_if_i_am_over_time_limit () {
            // The && order means amIOverTimeForDay, and with it the parse of timeLimit, runs only
            // when timeLimitEnabled is exactly "true".
            if (Settings1.Default.timeLimitEnabled == "true" &&
            amIOverTimeForDay() && !PARENTAL_MODE) {
                Token tk = new Token();
                tk.timeAlert = true;

                FormNeedPassword fnp = new FormNeedPassword(tk);
                if (isSafe)
                    fnp.disableCloseButton();

                fnp.ShowDialog();

                // Without a valid password the application exits. With one, the day's minutes are
                // zeroed and the session start is reset to now, giving a whole new allowance.
                if (!tk.passGood) {
                        Utils.TIME_UP_ENABLE_CLOSE_FULLSCREEN = true;
                        Application.Exit(); //exit
                } else
                    {//reset time to zero
                        Settings1.Default.timeSoFar = "0";
                        Settings1.Default.timeUserBegan = DateTime.Now;
                    }
            }
        }//checkifIam...
        #endregion
        #region isSiteAllowed
        public static bool isSiteAllowed (string sentURLLarger) {
            string sentURLRev;
            string[] parseURL;
            Uri vendorURL;

            // URLs whose host contains the vendor's own fragment skip the host extraction and the
            // print check, so the whole URL is tested below.
            if (Uri.TryCreate (sentURLLarger, UriKind.Absolute, out vendorURL) && vendorURL.Host.Contains ("brivinia")) {
                sentURLRev = sentURLLarger;
            } else {
                // Refused before any allow rule when printing is not enabled with the exact text
                // "true".
                if (Settings1.Default.canPrint != "true" && sentURLLarger.Contains ("printables"))
                    return false;

                parseURL = sentURLLarger.Split ('?');
                try {
                    if (parseURL[0] != null) {
                        sentURLRev = parseURL[0];
                        parseURL = sentURLRev.Split ('/');

                        if (parseURL[2] != null)
                            sentURLRev = parseURL[2];
                        else
                            sentURLRev = sentURLLarger;
                    } else
                        sentURLRev = sentURLLarger;
                } catch {
                    // A URL with fewer than three '/' parts makes the index throw, and the whole
                    // URL is then treated as the host.
                    sentURLRev = sentURLLarger;
                }
            }

            // These fragments are allowed regardless of the whitelist; they are matched as
            // substrings of the extracted host.
            if (sentURLRev.Contains ("orisinal"))
                return true;
            if (sentURLRev.Contains ("transfer.go"))
                return true;
            if (sentURLRev.Contains ("brivinia"))
                return true;
            if (sentURLRev.Contains ("teagames"))
                return true;
            if (sentURLRev.Contains ("sesameworkshop.org"))
                return true;
            // Script URLs are allowed only when they mention neither "http" nor "www", so they
            // cannot name another site.
            if (sentURLLarger.StartsWith("javascript") &&
               (!sentURLLarger.Contains ("http") && !sentURLLarger.Contains ("www")))
                return true;

            // Labels are compared whole with Array.IndexOf, so "example" matches the label
            // "example" but not "examples".
            string[] hostLabels = sentURLRev.Split ('.');
            foreach (string tmp in webSites) {
                string sentGoodURL = gotDomainOnly (tmp);
                if (Array.IndexOf (hostLabels, sentGoodURL) >= 0)
                    return true;
            }

            foreach (string tmp in bramevan_approved_webSites) {
                string sentGoodURL = gotDomainOnly (tmp);
                if (Array.IndexOf (hostLabels, sentGoodURL) >= 0)
                    return true;
            }

            return false;
        }//isSiteAllowed

        #endregion
        #region gotDomainOnly
        public static string gotDomainOnly(string value) {
            //	http://ferryhalim.com/orisinal/	go.asp?url=http://www.funschoolgames.com

            string[] ret;
            value = value.Substring (value.IndexOf ("//") + 2);

            if (value.StartsWith ("www")) {//if you don't remove the www, then the site www.funbrain.com will mistake
                //funbrain as t...
                ret = value.Split (new char[] { '.' }, 5);
                return ret[1];
            } else {
                ret = value.Split (new char[] { '.' }, 5);
                return ret[0];
            }
        }
        #endregion
        #region getShortURL
        public static string getShortURL (string tmpString) {
            int extensionNumChrs=0;
            int posExtension=0;

            string[] webExtensions = new string[]
                                         {".com", ".net", ".biz", ".gov", ".org", ".edu",
                                         ".mil", ".info", ".us", ".uk", ".name", ".aero",
                                         ".coop", ".jobs", ".museum", ".travel", ".au", ".br",
                                         ".ca", ".cn", ".ar", ".at"};

            int i = 0;
            while (posExtension < 1 && i < webExtensions.Length) {
                posExtension = tmpString.LastIndexOf (webExtensions[i]);

                if (posExtension > 1)
                    extensionNumChrs = webExtensions[i].Length;
                else
                    i++;
            }

            if (posExtension < 1) //no known extension: the icon of the site's own address
                return new Uri (tmpString).GetLeftPart (UriPartial.Authority) + "/favicon.ico";

            string completeURL = tmpString.Substring (0, posExtension + extensionNumChrs) + "/favicon.ico";

            return completeURL;
        }
        #endregion
        #region analyzeURL

        /// <summary>
        /// Fetches the page with the typing delay and returns a list of the listed words found in
        /// it, or null when the fetch fails or any other exception occurs. Only the first
        /// occurrence of each word is reported, once per word.
        /// </summary>
        public static ArrayList analyzeURL (string theURL, ProgressBar sentProgBar) {
            string[] harmfulWords = new string[]
                                        {"sex", "nude", "orgasm", "swinger", "online dating",
                                        "lingerie", "center-fold", "center fold", "naked",
                                        "lolita", "breast", "tits", "boob", "erotic", "top-less",
                                        "topless", "nipple", "playboy", "penthouse", "pamela",
                                        "swimsuit","bikini", "fuck", "dick", "bitch", "pussy",
                                        "cunt", "erection", "blow job", "horny", "horney",
                                        "adult access", "adults only", "adult area", "booty",
                                        "bootey", "shit"};

            ArrayList BadWordsReturned = new ArrayList();

            try {
                string theContents = getHTMLContents (theURL,sentProgBar,true);

                if (theContents == null) {
                    MessageBox.Show ("There was a problem with the website URL you entered.  Please enter a different website");
                    return null;
                }
                theContents = theContents.ToLower ();
                int intUseBar = 25;
                foreach (string tmp in harmfulWords) {
                    sentProgBar.Increment (intUseBar);
                    if (theContents.Contains (tmp)) {
                        try {
                            int indexOfWord = theContents.IndexOf (tmp);
                            int cnt1 = indexOfWord;
                            // Widens the match outward over a to z letters to the whole
                            // surrounding word: w found inside "abcwdef" yields "abc", then w in
                            // upper case, then "def". Running past either end of the text throws,
                            // and the bare word is added instead.
                            while (theContents[cnt1] >= 'a' && theContents[cnt1] <= 'z')
                                cnt1--;

                            int indexFirstLetter = indexOfWord+tmp.Length;
                            int cnt2 = indexFirstLetter;
                            while (theContents[cnt2] >= 'a' && theContents[cnt2] <= 'z')
                                cnt2++;

                            string tmpString = theContents.Substring (cnt1+1 , cnt2-cnt1-1);
                            tmpString = tmpString.Replace (tmp, tmp.ToUpper ());

                            BadWordsReturned.Add (tmpString);
                        } catch {
                            BadWordsReturned.Add (tmp);
                        }
                    }
                    // Set inside the loop, so the bar sits at its maximum after every word
                    // checked.
                    sentProgBar.Value = sentProgBar.Maximum;
                }

                return BadWordsReturned;
            } catch (Exception) {
                return null;
            }
        }//analyzeURL
        #endregion
        #region reportException
        /// <summary>
        /// Joins the message and stack trace and hands them to sendError, which swallows any send
        /// failure.
        /// </summary>
        public static void reportException (Exception sentException) {
            string exceptionMessage = sentException.Message.ToString ();
            string stackTrace = sentException.StackTrace.ToString ();
            string everything = "MESSAGE: " + exceptionMessage + "\n\n*************************************\n\n StackTrace: " + stackTrace;

            sendError(everything);
        }
        #endregion

        #region showThankYouNowClosing
        /// <summary>
        /// Paints the form at once and then blocks the calling thread for 3.5 seconds before
        /// closing it.
        /// </summary>
        public static void showThankYouNowClosing() {
            FormThankYouForUsing ftyfu = new FormThankYouForUsing ();
            ftyfu.Show ();
            ftyfu.Invalidate ();
            ftyfu.Refresh ();
            System.Threading.Thread.Sleep (3500);
            ftyfu.Close();
        }//end show.
        #endregion

        #region SetWinVer
        public static void setWinVer () {
            switch (Environment.OSVersion.Platform) {
                case PlatformID.Win32NT:
                OperatingSystem os = Environment.OSVersion;
                Version vs = os.Version;

                // Any NT version above 5.0 sets isXP, so 5.1 and 6.x both count; 5.0, and also
                // 4.0, set is2k.
                if (vs.Major > 5 || vs.Minor > 0)
                    isXP = true;
                else
                    is2k = true;

                isNT = true;
                break;

            case PlatformID.Win32Windows:
                isNT = false;
                break;

            default:
                break;
            }
        }//
        #endregion
        #region serializeSettings
        //serializeSettings
        public static int serializeSettings (string sentFile) {
            // Snapshots the live settings through applySettings and overwrites the file with
            // FileMode.Create. Errors propagate to the caller, and the method always returns 1.
            Settings set = new Settings();

            set.applySettings ();

            using (FileStream stream = new FileStream (sentFile, FileMode.Create)) {
                XmlSerializer formatter = new XmlSerializer (typeof (Settings));

                formatter.Serialize (stream, set);
            }
            return 1;
        }
        #endregion
        #region getSettingsFromFile
        /// <summary>
        /// Returns 1 after applying the file through retrieveSettings, or -1 on any failure,
        /// whether the file is missing, unreadable or holds bad XML. Failures from retrieveSettings
        /// itself also land here.
        /// </summary>
        public static int getSettingsFromFile (string sentFile) {
            Settings set = new Settings ();

            try {
                using (FileStream stream = new FileStream (sentFile, FileMode.Open)) {
                    XmlSerializer formatter = new XmlSerializer (typeof (Settings));
                    set = (Settings)formatter.Deserialize (stream);
                    set.retrieveSettings();
                }
                return 1;
            } catch {
                return -1;
            }
        }
        #endregion
        #region getHTMLContents

        public static string getHTMLContents (string sentURL) {
            // A throwaway progress bar lets the two shorter overloads reuse the full version,
            // without the typing delay.
            ProgressBar proBar = new ProgressBar ();
            return Utils.getHTMLContents(sentURL,proBar);
        }

        public static string getHTMLContents (string sentURL,ProgressBar sentProgressBar) {
            return Utils.getHTMLContents(sentURL,sentProgressBar,false);
        }

        /// <summary>
        /// Downloads the page body as UTF-8 text. Redirects are not followed, and the 3.5-second
        /// timeout applies to getting the response. Reading goes in 90-character chunks, each
        /// adding 3 to the progress bar, which wraps to 0 at its maximum; delay adds 10 ms per
        /// chunk. Web failures such as timeouts or HTTP errors return null silently, while other
        /// errors show a message and also return null.
        /// </summary>
        public static string getHTMLContents (string sentURL,ProgressBar sentProgressBar,bool delay) {
            string content ="";

            try {
                //Creating the HttpWebRequest CONTAINS THE PAGE THAT WE WANT TO KNOW THE SOURCE CODE -> sentURL
                HttpWebRequest request = (HttpWebRequest) System.Net.WebRequest.Create(sentURL);
                request.AllowAutoRedirect = false;
                request.Timeout = 3500;

                //Creating the HttpWebResponse
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();

                //Establishing a new StreamReader and associating it withe response stream
                System.IO.Stream responseStream = response.GetResponseStream();
                System.Text.Encoding enc=System.Text.Encoding.GetEncoding("utf-8");

                System.IO.StreamReader myStreamReader = new System.IO.StreamReader(responseStream,enc);

                //Reading and displaying information
                char[] cbuffer = new char[90];
                int byteRead=myStreamReader.Read(cbuffer,0,90);

                while (byteRead > 0 ) {
                    string line = new String(cbuffer,0,byteRead);

                    content += line;
                    byteRead = myStreamReader.Read(cbuffer,0,90);

                    if (delay)  //to show a font style animation -> as if it's being typed
                        System.Threading.Thread.Sleep(10);

                    sentProgressBar.Increment(3);

                    if (sentProgressBar.Value >= sentProgressBar.Maximum)
                        sentProgressBar.Value=0;
                }
                response.Close();

            } catch (WebException e) {
                HttpWebResponse WResP = (HttpWebResponse)e.Response;
                if (WResP != null) {
                    WResP.Close();
                }

                return null;

            } catch (Exception e) {
                MessageBox.Show("There is a problem with the URL (website) you entered: " + e.Message);
                return null;
            }
            return content;
        }
        #endregion

        #region openDefaultBrowser
        /// <summary>
        /// Process.Start hands the target to the shell's default handler. If that fails with one
        /// specific Win32 error code, or with any non-Win32 exception, the target opens in the
        /// built-in basicBrowserForm; other Win32 error codes are ignored.
        /// </summary>
        public static void openDefaultBrowser(string target) {
            try {
                Process.Start (target);

            } catch (System.ComponentModel.Win32Exception ie) {
                if (ie.ErrorCode == -2147467259) {
                    basicBrowserForm bbform = new basicBrowserForm("Get a registration code here: "+target,target);
                    bbform.setWebPage (target);
                    bbform.Show ();
                }
            }
            catch (Exception) {
                basicBrowserForm bbform = new basicBrowserForm("Get a registration code here: "+target,target);
                bbform.setWebPage (target);
                bbform.Show ();
            }
        }//openDefaultBrowser
        #endregion

        #region openBrowser
        /// <summary>
        /// Starts a visible Internet Explorer instance through COM and navigates it; the optional
        /// arguments are passed as null references.
        /// </summary>
        public static void openBrowser (string url) {
            object o = null;
            InternetExplorer browser = new InternetExplorer ();
            IWebBrowserApp objBrowser;
            objBrowser = browser;

            objBrowser.Visible = true;
            objBrowser.Navigate (url,ref o,ref o,ref o,ref o);
        }//end openBrowser
        #endregion

        #region readWebSitesFromFile
        /// <summary>
        /// Lines containing '|' form one kind of entry and all other lines are websites;
        /// wantWebSites selects which kind is returned. A missing file gives an empty list. Because
        /// a line is read before Peek is tested, an empty file reads null, throws, and also gives
        /// an empty list. A read error ends reading but keeps the lines already gathered.
        /// </summary>
        public static ArrayList readWebSitesFromFile (string sentFile, bool wantWebSites) {
            ArrayList sites = new ArrayList();

            try {
                StreamReader streamReader = new StreamReader (sentFile);
                Debug.WriteLine ("Started reading file");
                try {
                    do {
                        string tmpReadLine = streamReader.ReadLine();

                        if (tmpReadLine.Contains ("|")) {
                            if (!wantWebSites) {
                                sites.Add (tmpReadLine);
                            }
                        } else {
                            if (wantWebSites) {
                                sites.Add (tmpReadLine);
                            }
                        }
                    } while (streamReader.Peek() != -1);
                } catch {
                    streamReader.Close();
                }
                streamReader.Close();
            } catch {

            }

            return sites;
        }//
        #endregion
        #region writeWebSitesToFile
        public static int writeWebSitesToFile (string sentFile, ArrayList webSiteArrayList) {
            int returnValue = 0;

            // Keeps the file's '|' lines and writes them first, so only the website lines are
            // replaced by the given list.
            ArrayList tmpWebSites = Utils.readWebSitesFromFile (sentFile,false);

            try {
                StreamWriter streamWriter = new StreamWriter(sentFile);
                try {
                    foreach (string tmp in tmpWebSites) {
                        // Returns 1 if any line was written and 0 if both lists were empty; a
                        // write error gives -2 and failing to open the file gives -3.
                        returnValue = 1;
                        streamWriter.WriteLine(tmp);
                    }

                    foreach (string tmp in webSiteArrayList) {
                        returnValue = 1;
                        streamWriter.WriteLine(tmp);
                    }
                } catch {
                    streamWriter.Close();
                    returnValue = -2;
                }
                streamWriter.Close();
            } catch {
                returnValue = -3;
            }

            return returnValue;
        }//end
        #endregion

        #region check_if_default...
        /// <summary>
        /// Reads the shell command registered for http. When it does not contain a fixed vendor
        /// string, the splash is disposed and FormMakeDefaultBrowser is shown modally. If either
        /// registry key is missing, nothing happens. sp must already exist.
        /// </summary>
        public static void checkIfDefaultBrowser () {
            RegistryKey rk1 = Registry.ClassesRoot.OpenSubKey (@"http\shell\open\command");
            RegistryKey rkDefault = Registry.ClassesRoot.OpenSubKey (@"http\DefaultIcon");

            if (rkDefault != null && rk1 != null && rk1.GetValue ("") != null) {
                string defaultBrowser = rk1.GetValue ("").ToString ();

                if (!defaultBrowser.Contains ("BriviNia")) {
                    if (!Utils.sp.IsDisposed)
                            Utils.sp.Dispose();
                    FormMakeDefaultBrowser fmdb = new FormMakeDefaultBrowser ();
                    fmdb.ShowDialog();
                }
            }
        }//check_if_default
        #endregion
        public static string AssemblyVersion {
            get { return Assembly.GetExecutingAssembly ().GetName ().Version.ToString (); }
        }
        #endregion
    }//end class
}
