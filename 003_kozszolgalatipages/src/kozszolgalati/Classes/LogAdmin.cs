/*
 * Appends login and logout events to a yearly XML file per catalog under a fixed folder. WriteLog
 * creates the folder if needed, then either creates a new file with a LogMain root and one Log
 * entry, or loads the whole existing file, adds a Log element after the last one and saves it
 * back. Every call holds one lock, since FilePath is shared static state rewritten on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace kozszolgalati.Classes
{
    public static class LogAdmin
    {
        public enum LogEvent {LOGIN, LOGOUT};

        private static string LogPath = @"c:\inetpub\wwwroot\files\";
        
        /// <summary>
        /// The initial value names a monthly file, but each WriteLog call overwrites it with the
        /// catalog's path to "LogAdmin" plus the four-digit year and ".XML".
        /// </summary>
        public static string FilePath = LogPath + string.Format("LOG{0}.XML", DateTime.Now.ToString("yyyyMM")) ;
        public static int UniqCode = 0;
        private static readonly object LogLock = new object();

        public static void WriteLog(string CatalogSTR, LogEvent Event, string IpAddress)
        {
            lock (LogLock)
            {
            // Because FilePath is a shared static field, calls run one at a time so that
            // each call keeps its own path while it reads and writes the file.
            FilePath = LogPath + CatalogSTR + "\\" + string.Format("LogAdmin{0}.XML", DateTime.Now.ToString("yyyy"));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.NewLineOnAttributes = true;
            settings.Indent = true;

            // Path.GetDirectoryName on a path ending in a backslash returns that folder itself,
            // which CreateDirectory then creates with any missing parents.
            string directory = Path.GetDirectoryName(LogPath + CatalogSTR + "\\");
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            if (!File.Exists(FilePath))
            {
                XmlWriter writer = XmlWriter.Create(FilePath, settings);
                writer.WriteStartDocument();
                writer.WriteStartElement("LogMain");
                writer.WriteStartElement("Log");
                writer.WriteElementString("Event", Event.ToString());
                writer.WriteElementString("Time", DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"));
                writer.WriteElementString("IPAddress", IpAddress);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
            }
            else
            {
                XDocument document = XDocument.Load(FilePath);
                XElement logMain = document.Element("LogMain");
                IEnumerable<XElement> logs = logMain.Descendants("Log");
                // Last needs at least one Log element, and a file created by the branch above
                // always starts with one.
                XElement lastLog = logs.Last();
                List<XElement> elements = new List<XElement>();
                elements.Add(new XElement("Event", Event.ToString()));
                elements.Add(new XElement("Time", DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss")));
                elements.Add(new XElement("IPAddress", IpAddress));
                // The whole document is rewritten on each event, so the cost of a write grows with
                // the year's entry count.
                lastLog.AddAfterSelf(new XElement("Log", elements));
                document.Save(FilePath);
            }
            }
        }
    }
}
