/*
 * Holds an XML-serializable snapshot of the program's preferences, all kept as strings, plus
 * copies of the whitelist and history lists kept in Utils. applySettings copies live values from
 * Settings1.Default and Utils into the fields just before Utils.serializeSettings writes them.
 * retrieveSettings copies a deserialized snapshot back after Utils.getSettingsFromFile reads it,
 * and resets the day's usage when the saved date is not today.
 */
using System;

namespace Web_Browser {
    [Serializable ()]
    public class Settings {
        /// <summary>
        /// Always taken from the running assembly, both on save and on load, so a version stored in
        /// a file never reaches Settings1.Default.
        /// </summary>
        public string version;
        public string registration;
        public string allowSearch;
        public string levelFreedom;
        public string HELP_topic;
        public string timeLimitEnabled;
        public string timeLimit;
        public string timeSoFar;
        /// <summary>
        /// Date text in the yyyyMMdd form built by Utils.createMyDate; retrieveSettings compares it
        /// with today's text.
        /// </summary>
        public string dateUsedLast;
        public string timeUserBegan;
        public string parentPass;
        public string homePage;
        public string canPrint;
        public string disableBrowsers;
        public string checkIfDefault;
        public string disablePopups;
        public string dontShowFlashWin;
        public string hasRegistered;
        /// <summary>
        /// Saved copy of Utils.webSites; retrieveSettings replaces that list with it and keeps its
        /// order.
        /// </summary>
        public string[] parentChosenWebsites;
        public string[] history;

        public void applySettings() {
            version = Utils.AssemblyVersion;
            registration = Settings1.Default.registration;
            allowSearch = Settings1.Default.allowSearch;
            levelFreedom = Settings1.Default.levelFreedom;
            HELP_topic = Settings1.Default.HELP_topic;
            timeLimitEnabled = Settings1.Default.timeLimitEnabled;
            timeLimit = Settings1.Default.timeLimit;
            timeSoFar = Settings1.Default.timeSoFar;
            dateUsedLast = Settings1.Default.dateUsedLast;
            parentPass = Settings1.Default.parentPass;
            homePage = Settings1.Default.homePage;
            canPrint = Settings1.Default.canPrint;
            disableBrowsers = Settings1.Default.disableBrowsers;
            checkIfDefault = Settings1.Default.checkIfDefault;
            disablePopups = Settings1.Default.disablePopups;
            this.dontShowFlashWin = Settings1.Default.dontShowFlashWin;
            hasRegistered = Settings1.Default.hasRegistered;

            // ToArray with typeof(string) turns the untyped ArrayLists into string arrays, which
            // XmlSerializer can write as plain elements.
            parentChosenWebsites = (string[])Utils.webSites.ToArray (typeof (string));
            history = (string[])Utils.history.ToArray (typeof (string));
        }

        public void retrieveSettings() {
            Settings1.Default.version = Utils.AssemblyVersion;
            Settings1.Default.registration = registration;
            Settings1.Default.allowSearch = allowSearch;
            Settings1.Default.levelFreedom = levelFreedom;
            Settings1.Default.HELP_topic = HELP_topic;
            Settings1.Default.timeLimitEnabled = timeLimitEnabled;
            Settings1.Default.timeLimit = timeLimit;
            Settings1.Default.timeSoFar = timeSoFar;
            Settings1.Default.dateUsedLast = dateUsedLast;
            Settings1.Default.parentPass = parentPass;
            Settings1.Default.homePage = homePage;
            Settings1.Default.canPrint = canPrint;
            Settings1.Default.disableBrowsers = disableBrowsers;
            Settings1.Default.checkIfDefault = checkIfDefault;
            Settings1.Default.disablePopups = disablePopups;
            Settings1.Default.dontShowFlashWin = dontShowFlashWin;
            Settings1.Default.hasRegistered = hasRegistered;

            // Cleared first so that the loaded list replaces, rather than extends, the sites
            // already in memory.
            Utils.webSites.Clear ();
            foreach (string line in this.parentChosenWebsites) {
                Utils.webSites.Add (line);
            }

            // A saved date other than today starts a fresh day: accumulated minutes go back to "0"
            // and both the saved and in-memory history are dropped, so the daily time limit counts
            // again from zero.
            if (Utils.isNewDay (dateUsedLast)) {
                Settings1.Default.timeSoFar = "0";
                Utils.history.Clear ();
            } else {
                //if the same day, then retrieve the history from the file.
                foreach (string line in this.history) {
                    Utils.history.Add (line);
                }
            }
        }
    }//end class
}
