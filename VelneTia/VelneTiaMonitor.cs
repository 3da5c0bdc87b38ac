/*
 * Runs one process-wide background monitor, created through Get, that tracks operator presence and
 * sweeps chats about once per second. Each timer tick logs out operators who stopped checking in
 * and flags chats whose user or operator stopped polling. It also prunes old data hourly, sends
 * the summary email once its time passes, and periodically snapshots operators and chats to files
 * under ~/Logs. Those files are read back at construction, so state survives a restart when the
 * log directory is writable. _lockObject serializes creation, ticks and disposal; the operator
 * list is guarded by locking the list itself, and the summary time by _nextStatsDateLock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Xml;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;

using VelneTia.DataLayer;
using VelneTia.Plugins;

namespace VelneTia
{
    internal class VelneTiaMonitor : IDisposable
    {
        /// <summary>
        /// Shared by Get, each timer tick and Dispose, so creation, a sweep and shutdown never
        /// overlap.
        /// </summary>
        private static object _lockObject = new object();
        /// <summary>
        /// Guards _nextStatsDateTime, which both the timer thread and the config watcher rewrite.
        /// </summary>
        private static object _nextStatsDateLock = new object();

        /// <summary>
        /// The single instance, assigned only inside Get while holding _lockObject.
        /// </summary>
        private static VelneTiaMonitor _monitor;
        /// <summary>
        /// Fetched on every use rather than cached, so values reloaded by Settings.Refresh are seen
        /// on the next access.
        /// </summary>
        private static Settings _settings { get { return Settings.Get(); } }

        private Timer _timer;
        /// <summary>
        /// Every operator who has checked in, logged in or not; entries are only added in this
        /// class, never removed.
        /// </summary>
        private List<OperatorInfo> _operators = new List<OperatorInfo>(5);
        /// <summary>
        /// Start of the cleanup window, so the first cleanup runs about an hour after construction.
        /// </summary>
        private DateTime _lastCleanDateTime = DateTime.Now;
        private DateTime _nextStatsDateTime;
        private bool _hasLogPermissions;

        /// <summary>
        /// Start of the period covered by the next summary email; it moves forward only when a send
        /// succeeds.
        /// </summary>
        public DateTime LastStatsSentDateTime = DateTime.Now;
        /// <summary>
        /// Recomputed from the current date on each access, so the chat snapshot moves to a new
        /// file when the day changes.
        /// </summary>
        private string _logFile { get { return GetLogFilePath(DateTime.Now); } }
        private string _userLogFile { get { return String.Format("{0}\\userdata.log", _logDirectory); } }

        private string GetLogFilePath(DateTime d)
        {
            // The file is named from the day as two-digit day, two-digit month and four-digit
            // year, joined to the directory with a backslash.
            return String.Format("{0}\\{1}.log", _logDirectory, d.ToString("ddMMyyyy"));
        }

        private string _logDirectory;
        private string _pluginDirectory;
        private PluginLoader _pluginLoader;

        /// <summary>
        /// Counts ticks since the last snapshot. Starting from 0, ticks 1 to 10 count up and tick
        /// 11 writes and resets, so with the one-second timer a snapshot is taken about every 11
        /// seconds plus the time each pass takes.
        /// </summary>
        private int _logWriteCounter;
        private readonly int _logWriteThreshold = 10;
        /// <summary>
        /// Hashes of the last chat and operator snapshots, used to skip rewriting unchanged
        /// content.
        /// </summary>
        private int _lastLogHash;
        private int _lastUserHash;

        /// <summary>
        /// Protected so instances come only from Get or the full-trust subclass. Permissions are
        /// probed first, then saved data is loaded, and the timer starts last so the first tick
        /// already sees the restored state.
        /// </summary>
        protected VelneTiaMonitor()
        {
            _logDirectory = Utils.MapPath(@"~/Logs");
            // When ~/Logs is missing, _hasLogPermissions stays false and every logging and restore
            // step becomes a no-op.
            if (Directory.Exists(_logDirectory))
            {
                string loc = String.Empty;

                try
                {
                    DirectoryInfo dir = new DirectoryInfo(_logDirectory);
                    loc = dir.FullName + @"\velnetiatest.txt";
                    // Writing a throwaway file is the actual permission test; either catch below
                    // leaves logging disabled, while other exception types leave the constructor.
                    File.WriteAllText(loc, ".");
                    _hasLogPermissions = true;
                }
                catch (SecurityException se)
                {
                    Trace.WriteLine(se);
                    _hasLogPermissions = false;
                }
                catch (UnauthorizedAccessException ue)
                {
                    Trace.WriteLine(ue);
                    _hasLogPermissions = false;
                }
                finally
                {
                    if (_hasLogPermissions)
                    {
                        try
                        {
                            // A failed delete is ignored because the write has already shown the
                            // directory is writable.
                            File.Delete(loc);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            Trace.WriteLine(String.Format("Log directory permissions ({0}) - {1}", _logDirectory, _hasLogPermissions));

            UpdateNextStatsDateTime();
            // Treats the previous summary as due one day before the next one. Example: a summary
            // time of 06:00 at 14:00 gives next as tomorrow 06:00 and last as today 06:00.
            LastStatsSentDateTime = _nextStatsDateTime.AddDays(-1);
            Trace.WriteLine(String.Format("stats last time: {0} - stats next time: {1}", LastStatsSentDateTime, _nextStatsDateTime));

            if (_hasLogPermissions)
            {
                // Runs before the timer exists, so restored operators and chats are in place
                // before any sweep.
                ReadDataFromDisk();
            }

            _pluginDirectory = Utils.MapPath(@"~/plugins");
            _pluginLoader = new PluginLoader(_pluginDirectory);

            // Fires on a thread-pool thread; the handler switches it off and on around each pass.
            _timer = new Timer(1000);
            _timer.AutoReset = true;
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Start();
        }

        public Dictionary<string, Dictionary<string, string>> GetPluginList()
        {
            return _pluginLoader.PluginList;
        }

        public IVelneTiaPlugin GetPlugin(string plugin)
        {
            return _pluginLoader.GetPlugin(plugin);
        }

        private void UpdateNextStatsDateTime()
        {
            lock (_nextStatsDateLock)
            {
                // Today's date plus the configured time of day, moved to tomorrow if that moment
                // is now or already past. Example: a summary time of 06:00 gives today 06:00 when
                // called at 05:00, and tomorrow 06:00 when called at 06:00 or later.
                _nextStatsDateTime = DateTime.Now.Date.Add(_settings.ChatSummaryTime.TimeOfDay);
                if (_nextStatsDateTime <= DateTime.Now)
                {
                    _nextStatsDateTime = _nextStatsDateTime.AddDays(1);
                }
            }
        }

        public bool IsOperatorAway(string userName)
        {
            // Throws for an unknown name, but an operator who is known and logged out still
            // returns the stored Away flag.
            lock (_operators)
            {
                OperatorInfo info = FindOperatorInfo(userName);
                if (info == null)
                {
                    throw new ArgumentException("Operator not logged in.", "userName");
                }

                return info.Away;
            }
        }

        public bool OperatorLoggedIn(string userName)
        {
            lock (_operators)
            {
                OperatorInfo info = FindOperatorInfo(userName);
                return info != null && info.LoggedIn;
            }
        }

        private OperatorInfo FindOperatorInfo(string userName)
        {
            // Exact, case-sensitive match under the current culture, returning null when absent;
            // callers must already hold the _operators lock.
            return _operators.Find(delegate(OperatorInfo info) { return info.UserName.Equals(userName, StringComparison.CurrentCulture); });
        }

        public void ChangeOperatorStatus(string userName)
        {
            lock (_operators)
            {
                OperatorInfo info = FindOperatorInfo(userName);
                if (info == null || !info.LoggedIn)
                {
                    return;
                }

                // Toggles the flag; unknown or logged-out operators are ignored, as in the
                // overload below.
                info.Away = !info.Away;
            }
        }

        public void ChangeOperatorStatus(string userName, bool away)
        {
            lock (_operators)
            {
                OperatorInfo info = FindOperatorInfo(userName);
                if (info == null || !info.LoggedIn)
                {
                    return;
                }

                info.Away = away;
            }
        }

        public bool IsOperatorAvailable()
        {
            bool retVal;
            lock (_operators)
            {
                // True when at least one operator is both logged in and not away.
                retVal = _operators.FindAll(delegate(OperatorInfo info) { return !info.Away && info.LoggedIn; }).Count > 0;
            }

            return retVal;
        }

        public List<OperatorInfo> GetOperators()
        {
            List<OperatorInfo> retVal;
            lock (_operators)
            {
                // The list is copied under the lock so callers can enumerate it without holding
                // the lock; the OperatorInfo objects themselves stay shared with the monitor.
                retVal = new List<OperatorInfo>(_operators);
            }

            return retVal;
        }

        public List<OperatorInfo> GetLoggedInOperators()
        {
            List<OperatorInfo> retVal;
            lock (_operators)
            {
                retVal = new List<OperatorInfo>(_operators).FindAll(delegate(OperatorInfo info) { return info.LoggedIn; });
            }

            return retVal;
        }

        public void OperatorLogout(string userName)
        {
            if (String.IsNullOrEmpty(userName))
            {
                return;
            }

            lock (_operators)
            {
                OperatorInfo info = FindOperatorInfo(userName);
                // Only logged-in operators are logged out, so a repeated logout does nothing.
                if (info == null || !info.LoggedIn)
                {
                    return;
                }

                info.LogoutOperator();
            }
        }

        /// <summary>
        /// Records a heartbeat from an operator. An unknown name creates a new entry and leaves
        /// previousCheckin at DateTime.MinValue. A known operator is logged back in if needed,
        /// optionally marked available, and reports its prior check-in time.
        /// </summary>
        public void OperatorCheckin(string userName, bool setIsAvailable, out DateTime previousCheckin)
        {
            previousCheckin = DateTime.MinValue;
            if (String.IsNullOrEmpty(userName))
            {
                return;
            }

            lock (_operators)
            {
                OperatorInfo info = FindOperatorInfo(userName);
                if (info == null)
                {
                    Trace.WriteLine(String.Format("Operator {0} not found, adding...", userName));
                    info = new OperatorInfo(userName);
                    _operators.Add(info);
                }
                else
                {
                    if (!info.LoggedIn)
                    {
                        Trace.WriteLine(String.Format("Operator {0} found, logging in...", userName));
                        info.LoginOperator();
                    }

                    if (setIsAvailable)
                    {
                        // setIsAvailable is applied only to existing entries, not to one created
                        // by this call.
                        info.Away = false;
                    }

                    previousCheckin = info.LastCheckinDateTime;
                }

                // Set last, so previousCheckin above still holds the earlier value; the timer
                // measures staleness from this time.
                info.LastCheckinDateTime = DateTime.Now;
            }
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabled first so a slow pass is not re-entered by the next tick; it is enabled
            // again at the end, also when a step throws.
            _timer.Enabled = false;

            lock (_lockObject)
            {
                try
                {
                    lock (_operators)
                    {
                        for (int i = 0; i < _operators.Count; i++)
                        {
                            OperatorInfo info = _operators[i];
                            // Operators silent for more than ten poll intervals are logged out;
                            // with ChatPollInterval 3, that is 30 seconds after the last check-in.
                            if (info.LoggedIn && info.LastCheckinDateTime.AddSeconds(_settings.ChatPollInterval * 10) < DateTime.Now)
                            {
                                info.LogoutOperator();
                            }
                        }
                    }

                    var pendingChats = Utils.GetPendingChats();
                    // A pending chat whose requester has not polled within ten poll intervals is
                    // moved to abandoned.
                    foreach (Chat c in pendingChats)
                    {
                        DateTime requestorLastPoll = c.RequestorLastPoll;
                        if (requestorLastPoll.AddSeconds(_settings.ChatPollInterval * 10) < DateTime.Now)
                        {
                            Utils.AbandonPendingChat(c.ChatId);
                        }
                    }

                    var currentChats = Utils.GetCurrentChats();
                    foreach (Chat c in currentChats)
                    {
                        // MinValue means this side never polled, so its staleness test is skipped.
                        if (c.RequestorLastPoll > DateTime.MinValue)
                        {
                            DateTime requestorLastPoll = c.RequestorLastPoll;
                            if (requestorLastPoll.AddSeconds(_settings.ChatPollInterval * 10) < DateTime.Now)
                            {
                                ChatType type;
                                // The chat is fetched again and acted on only while its type is
                                // still Current.
                                Chat currentChat = Utils.GetChat(c.ChatId, c.OperatorId, out type);
                                if (currentChat == null || type != ChatType.Current)
                                {
                                    continue;
                                }

                                // Flags are set under the chat's own lock. A user who leaves
                                // before any operator joined counts as abandoning the chat; a user
                                // who leaves after an operator joined counts as ending it.
                                lock (currentChat)
                                {
                                    if (!currentChat.OperatorJoined)
                                    {
                                        currentChat.ChatAbandonedByUser = true;
                                    }
                                    else
                                    {
                                        currentChat.ChatEndedByUser = true;
                                    }
                                }

                                // Once the user side is flagged, the operator side is not checked
                                // for this chat.
                                continue;
                            }
                        }

                        if (c.OperatorLastPoll > DateTime.MinValue)
                        {
                            DateTime operatorLastPoll = c.OperatorLastPoll;
                            // A stale operator poll marks the chat as abandoned by the operator
                            // instead.
                            if (operatorLastPoll.AddSeconds(_settings.ChatPollInterval * 10) < DateTime.Now)
                            {
                                ChatType type;

                                Chat currentChat = Utils.GetChat(c.ChatId, c.OperatorId, out type);
                                if (currentChat != null && type == ChatType.Current)
                                {
                                    lock (currentChat)
                                    {
                                        currentChat.ChatAbandonedByOperator = true;
                                    }
                                }
                            }
                        }
                    }

                    // Runs at most once an hour and removes old chats and expired operator
                    // presence records.
                    if (_lastCleanDateTime.AddHours(1) <= DateTime.Now)
                    {
                        Utils.RemoveOldChats();
                        CleanOldOperatorData();
                        _lastCleanDateTime = DateTime.Now;
                    }

                    if (_settings.SendSummaryEmails)
                    {
                        lock (_nextStatsDateLock)
                        {
                            // Sends once per period. On failure LastStatsSentDateTime stays put,
                            // so a later email covers the longer span, but the next time still
                            // advances by a day.
                            if (DateTime.Now > _nextStatsDateTime)
                            {
                                // GetOperators takes the _operators lock while _nextStatsDateLock
                                // is held.
                                if (Utils.SendSummaryEmail(LastStatsSentDateTime, GetOperators(), resources.SummaryEmail))
                                {
                                    LastStatsSentDateTime = DateTime.Now;
                                }

                                _nextStatsDateTime = _nextStatsDateTime.AddDays(1);
                            }
                        }
                    }

                    if (_hasLogPermissions && _logWriteCounter == _logWriteThreshold)
                    {
                        LogDataToDisk();
                        _logWriteCounter = 0;
                    }
                    else if (_hasLogPermissions)
                    {
                        _logWriteCounter++;
                    }
                }
                finally
                {
                    // Re-enabling restarts the one-second interval, so ticks are spaced from the
                    // end of the previous pass.
                    _timer.Enabled = true;
                }
            }
        }

        private void CleanOldOperatorData()
        {
            lock (_operators)
            {
                _operators.ForEach(
                    delegate(OperatorInfo info)
                    {
                        info.PresentTimes.RemoveAll(
                            delegate(OperatorPresentTime opt)
                            {
                                // Only closed records, whose EndTime is set, are dropped once they
                                // are ClearChatsAfter days old. With ClearChatsAfter at 7, a
                                // record that ended 8 days ago is removed and an open one is kept.
                                return opt.EndTime > DateTime.MinValue && opt.EndTime.AddDays(_settings.ClearChatsAfter) <= DateTime.Now;
                            });
                    });
            }
        }

        #region Logging
        /// <summary>
        /// Each write is skipped when its content hash matches the last write.
        /// </summary>
        private void LogDataToDisk()
        {
            if (!_hasLogPermissions)
            {
                return;
            }

            string userData;
            OperatorInfo[] infos;
            lock (_operators)
            {
                // The snapshot is taken under the lock; serialization and file writes then run
                // without holding it.
                infos = _operators.ToArray();
            }

            userData = Utils.SoapSerialize(infos);
            int userHash = userData.GetHashCode();
            if (userHash != _lastUserHash)
            {
                _lastUserHash = userHash;

                try
                {
                    // Operator data goes to the single userdata.log, overwritten each time.
                    File.WriteAllText(_userLogFile, userData, Encoding.UTF8);
                }
                catch (Exception e) 
                {
                    Trace.WriteLine(e);
                }
            }

            // The serialized operator data is passed into the chat snapshot, whose hash is
            // compared separately, so one file can be rewritten while the other is skipped.
            string newLogData = Utils.WriteChatsToXml(userData);
            int newHash = newLogData.GetHashCode();
            if (newHash == _lastLogHash)
            {
                return;
            }

            _lastLogHash = newHash;

            try
            {
                // Overwrites the current day's file, so each day's file holds only its latest
                // snapshot.
                File.WriteAllText(_logFile, newLogData, Encoding.UTF8);
            }
            catch (Exception e) 
            {
                Trace.WriteLine(e);
            }
        }

        private void ReadDataFromDisk()
        {
            if (!_hasLogPermissions)
            {
                return;
            }

            // Operators are read first, then yesterday's and today's chat files, so chats saved
            // just before midnight are restored too.
            ReadUserDataFromDisk();

            ReadChatsFromDisk(GetLogFilePath(DateTime.Now.AddDays(-1)));
            ReadChatsFromDisk(_logFile);
        }

        private void ReadUserDataFromDisk()
        {
            if (!_hasLogPermissions || !File.Exists(_userLogFile))
            {
                return;
            }

            try
            {
                string userXml = File.ReadAllText(_userLogFile, Encoding.UTF8);
                OperatorInfo[] infos = Utils.SoapDeserialize<OperatorInfo[]>(userXml);
                lock (_operators)
                {
                    // Appended to the list; this runs only from the constructor, before any
                    // check-in can add entries.
                    _operators.AddRange(infos);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }

        private void ReadChatsFromDisk(string logFileName)
        {
            if (!_hasLogPermissions)
            {
                return;
            }

            if (!File.Exists(logFileName))
            {
                return;
            }

            string logData = String.Empty;
            try
            {
                logData = File.ReadAllText(logFileName, Encoding.UTF8);
            }
            catch(Exception e)
            {
                Trace.WriteLine(e);
                return;
            }

            // An empty file is skipped so the XML reader is never created over no content.
            if (String.IsNullOrEmpty(logData))
            {
                return;
            }

            using (StringReader reader = new StringReader(logData))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    string xml = String.Empty;
                    while (xmlReader.Read())
                    {
                        // Only EndedChats and AbandonedChats start elements are restored; their
                        // inner XML goes to Utils, and ReadInnerXml moves the reader past the
                        // element.
                        if (xmlReader.Name.Equals("EndedChats") && xmlReader.IsStartElement())
                        {
                            xml = xmlReader.ReadInnerXml();
                            Utils.ReadEndedChats(xml);
                        }
                        else if (xmlReader.Name.Equals("AbandonedChats") && xmlReader.IsStartElement())
                        {
                            xml = xmlReader.ReadInnerXml();
                            Utils.ReadAbandonedChats(xml);
                        }
                    }
                }
            }
        }
        #endregion

        #region Multiple Instance
        /// <summary>
        /// Creation is double-checked under _lockObject. Demanding unrestricted permissions picks
        /// the variant: full trust gets VelneTiaMonitorSecure with its config watcher, and a
        /// SecurityException gets the plain monitor.
        /// </summary>
        public static VelneTiaMonitor Get()
        {
            if (_monitor == null)
            {
                lock (_lockObject)
                {
                    if (_monitor == null)
                    {
                        PermissionSet permSet = new PermissionSet(PermissionState.Unrestricted);

                        try
                        {
                            permSet.Demand();
                            _monitor = new VelneTiaMonitorSecure();
                        }
                        catch (SecurityException)
                        {
                            _monitor = new VelneTiaMonitor();
                        }
                    }
                }
            }

            return _monitor;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Takes _lockObject, so stopping the timer waits for a running tick to finish.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            lock (_lockObject)
            {
                if (_timer != null)
                {
                    _timer.Stop();
                    _timer.Dispose();
                }
            }
        }

        #endregion

        #region SecurityException
        /// <summary>
        /// Full-trust variant that reloads settings and recomputes the next summary time whenever
        /// velnetia.config changes.
        /// </summary>
        private sealed class VelneTiaMonitorSecure : VelneTiaMonitor
        {
            private FileSystemWatcher _watcher;

            public VelneTiaMonitorSecure()
            {
                // Watches only velnetia.config in the application root.
                _watcher = new FileSystemWatcher(Utils.MapPath("~/"), "velnetia.config");
                _watcher.Changed += new FileSystemEventHandler(_watcher_Changed);
                _watcher.EnableRaisingEvents = true;
            }

            private void _watcher_Changed(object sender, FileSystemEventArgs e)
            {
                // Settings are reloaded before the summary time is recomputed, so a changed
                // ChatSummaryTime applies from the next check.
                Settings.Refresh();
                UpdateNextStatsDateTime();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && _watcher != null)
                {
                    // Events are switched off before disposal, and the base call then stops the
                    // timer.
                    _watcher.EnableRaisingEvents = false;
                    _watcher.Dispose();
                }

                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
