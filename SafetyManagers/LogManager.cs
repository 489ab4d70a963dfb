using System;
using System.IO;
using System.Reflection;
using Utilities;

namespace SafetyManagers
{
    public class LogManager
    {
        /// <summary>
        /// Static state shared by the single instance; it is filled in the first time Instance is
        /// read.
        /// </summary>
        static protected string logFilePath = null;
        static protected bool logEnabled = false;

        /// <summary>
        /// Starts as a bare file name and is replaced with the full local path on first access.
        /// </summary>
        static protected string logFileName = "ApplicationLog.txt";

        static protected LogManager _instance = null;
        static protected StreamWriter logFileStream = null;

        /// <summary>
        /// Method used to get only instance of SystemLog
        /// </summary>
        public static LogManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The log is written under the local data folder.
                    logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ReflectionUtilities.getCompanyAttribute(Assembly.GetEntryAssembly()), ReflectionUtilities.getProductAtribute(Assembly.GetEntryAssembly()));
                    logFileName = Path.Combine(logFilePath, logFileName);

                    _instance = new LogManager();

                    // The empty file is created only when the folder was missing too; AppendText
                    // below creates the file anyway if it does not exist.
                    if (!Directory.Exists(logFilePath))
                    {
                        Directory.CreateDirectory(logFilePath);
                        if (!File.Exists(logFileName))
                        {
                            FileStream fs = new FileStream(logFileName, FileMode.Create);
                            fs.Close();
                        }
                    }

                    // If opening fails the error is swallowed and logFileStream stays null, so
                    // lines are not written to the file.
                    try
                    {
                        logFileStream = new FileInfo(logFileName).AppendText();
                    }
                    catch (Exception e)
                    {
                        e.ToString();
                    }

                    // Throws if the EnableLog setting is missing or not "True" or "False", after
                    // _instance is already set, so later reads return it with logging off.
                    logEnabled = Boolean.Parse(SettingsManager.Current.GetValue(SettingsManager.KnownProperties.ENABLE_LOG) as String);
                }

                return _instance;
            }
        }

        /// <summary>
        /// Print on log file and send on volatile module the string info
        /// </summary>
        /// <param name="info"></param>
        public void persistentAndVolatileLog(string info)
        {
            if (logEnabled)
            {
                // Locks on the instance so lines from different threads are not interleaved in the
                // file.
                lock (this)
                {
                    sendOnVolatile(info);
                    saveOnLogFile(info);
                }
            }
        }

        /// <summary>
        /// Send on volatile module the string info
        /// </summary>
        /// <param name="info"></param>
        public void volatileLog(string info)
        {
            if (logEnabled)
            {
                lock (this)
                {
                    sendOnVolatile(info);
                }
            }
        }

        /// <summary>
        /// Has no body, so volatile logging currently has no effect.
        /// </summary>
        protected void sendOnVolatile(string info)
        {
        }

        protected void saveOnLogFile(string info)
        {
            // Each line is prefixed with the local time in the current culture's format, for
            // example "[01/02/2024 10:15:00]: text".
            logFileStream?.WriteLine("[" + DateTime.Now.ToString() + "]: " + info);
            // Flushed on every line so entries survive a crash, at the cost of a disk write per
            // entry.
            logFileStream?.Flush();
        }
    }
}
