/*
 * Passes one text message and its severity from one process to another through a small XML file.
 * An instance created as a writer overwrites the file with a single root/message element whose
 * messagetype attribute holds the lowercased severity. An instance created as a reader watches the
 * file through CheckFileChange, waits briefly after each change, parses the first message element
 * and raises NotificationReadEvent with its text and type. Both roles remember the last message
 * they handled, and a static lock serializes writes, reads and watcher setup across every instance
 * in the process.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;
using System.Messaging;
using System.Xml;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Common.FileNotification;
using ESRI.Production.Reviewer.Logging;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// Carries the message text and severity to NotificationReadEvent subscribers; the one-argument
    /// constructor leaves the severity at Info.
    /// </summary>
    public class NotificationReadEventArgs : System.EventArgs
    {
        string mMessageRead = "";
        MessageType mMessageType = MessageType.Info;

        public NotificationReadEventArgs(string msg)
        {
            mMessageRead = msg;
        }

        public NotificationReadEventArgs(string msg, MessageType msgType)
        {
            mMessageRead = msg;
            mMessageType = msgType;
        }

        public string Message { get { return mMessageRead; } }

        public MessageType MessageType { get { return mMessageType; } }
    }

    public class RevProcessNotification : DisposableObject
    {
        public static readonly string ServiceNotificationFile = "servicenotification.xml";
        string msNotificationFile;
        NotificationTypeEnum mNotifyType;
        CheckFileChange mNotifyFileChanged;
        /// <summary>
        /// Static, so writes, reads and watcher setup are serialized across all instances in the
        /// process, not only those sharing a file.
        /// </summary>
        private static readonly object sync = new object();
        /// <summary>
        /// The change handler sleeps this long before reading, so the read is less likely to meet a
        /// file the writer has not finished.
        /// </summary>
        const int ReadDelayMs = 200;

        XmlWriterSettings settingsXML;

        #region Public Event declarations
        public delegate void NotificationReadHandler(object RevCheckFileChange, NotificationReadEventArgs e);
        public event NotificationReadHandler NotificationReadEvent;
        #endregion

        const string ROOT = "root";
        const string MESSAGE = "message";
        const string MSGTYPE = "messagetype";

        /// <summary>
        /// Empty means nothing has been handled yet; OnNotificationReadEvent raises nothing while
        /// it stays empty.
        /// </summary>
        string msLastMessage = "";
        MessageType mLastMessageType = MessageType.Info;
        // Constructor
        public RevProcessNotification(string notificationFile, NotificationTypeEnum notifyType)
        {
            msNotificationFile = notificationFile;
            mNotifyType = notifyType;
            // Only readers get a CheckFileChange; for a writer it stays null, so StartMonitoring
            // and StopMonitoring do nothing.
            if (notifyType == NotificationTypeEnum.NotifyReader)
            {
                SetupFileMonitoring();
                this.StartMonitoring();
            }

            msLastMessage = "";

            // config xml settings
            settingsXML = new XmlWriterSettings();	// Pass/create "readonly" settings
            settingsXML.OmitXmlDeclaration = false;	// Default is false
            settingsXML.CloseOutput = true;		// Default is false
            settingsXML.Encoding = System.Text.Encoding.UTF8;	// Default is UTF8
            settingsXML.Indent = true;
            settingsXML.IndentChars = "   ";
        }

        public string LastMessage
        {
            get { return msLastMessage; }
        }

        public MessageType LastMessageType
        {
            get { return mLastMessageType; }
        }

        public NotificationTypeEnum NotificationType
        {
            get { return mNotifyType; }
        }

        public string NotificationFile
        {
            get { return msNotificationFile; }
            set
            {
                // On a reader this replaces the watcher with one for the new path and starts it;
                // on a writer it only changes where the next write goes.
                msNotificationFile = value;
                if (mNotifyType == NotificationTypeEnum.NotifyReader)
                {
                    SetupFileMonitoring();
                    this.StartMonitoring();
                }
            }
        }

        public void StartMonitoring()
        {
            if (mNotifyFileChanged != null)
            {
                mNotifyFileChanged.StartMonitoring();
            }
        }

        public void StopMonitoring()
        {
            if (mNotifyFileChanged != null)
            {
                mNotifyFileChanged.StopMonitoring();
            }
        }

        public void WriteMessage(string msg)
        {
            this.WriteMessage(msg, MessageType.Info);
        }

        /// <summary>
        /// Only a writer writes; a reader returns at once. FileMode.Create truncates the file, so
        /// it holds just the newest message and an unread earlier one is lost. Failures are logged,
        /// not thrown, and LastMessage changes only when the content was written without error.
        /// </summary>
        public void WriteMessage(string msg, MessageType msgType)
        {
            if (mNotifyType != NotificationTypeEnum.NotifyWriter)
            {
                return;
            }

            lock (sync)
            {
                FileStream fs = null;
                XmlWriter writer = null;
                try
                {
                    fs = new FileStream(NotificationFile, FileMode.Create);
                    writer = XmlWriter.Create(fs, settingsXML);
                    try
                    {
                        writer.WriteStartDocument();
                        writer.WriteStartElement(ROOT);
                        writer.WriteStartElement(MESSAGE);
                        // Lowercased so the reader's comparisons match, e.g. MessageType.Warning
                        // is stored as "warning".
                        writer.WriteAttributeString(MSGTYPE, msgType.ToString().ToLower());
                        writer.WriteString(msg);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                        msLastMessage = msg;
                        mLastMessageType = msgType;
                    }
                    catch (Exception ex)
                    {
                        PLTSLogger.Trace(ex, "Exception writing content '" + msg + "':");
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            // Because CloseOutput is true, closing the writer also closes fs.
                            writer.Close();
                            writer = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    PLTSLogger.Trace(ex, "Cannot open file '" + NotificationFile + "' for read/write:");
                }
            }
        }

        /// <summary>
        /// Only a reader reads. It returns "" for a writer, a missing file, malformed XML, a read
        /// failure or an empty message element. FileShare.ReadWrite lets a writer open the file
        /// while it is being read.
        /// </summary>
        public string ReadMessage()
        {
            if (mNotifyType != NotificationTypeEnum.NotifyReader)
            {
                return "";
            }

            if (!File.Exists(msNotificationFile))
            {
                return "";
            }

            string retrieveStr = "";
            lock (sync)
            { 
                FileStream fs = null;
                XmlTextReader reader = null;
                MessageType msgType = MessageType.Info;
                string msgTypeStr;
                try
                {
                    fs = new FileStream(msNotificationFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    reader = new XmlTextReader(fs);
                    // With no resolver, the reader does not fetch external resources such as DTDs
                    // that the file refers to.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        // Only the first message element counts; the loop stops after reading it.
                        if (reader.IsStartElement(MESSAGE))
                        {
                            if (reader.HasAttributes)
                            {
                                try
                                {
                                    // A missing attribute gives null, so ToLower throws and the
                                    // empty catch leaves the type at Info. Any value other than
                                    // "error" or "warning", in any letter case, also stays Info.
                                    msgTypeStr = reader.GetAttribute(MSGTYPE);
                                    if (msgTypeStr.ToLower().CompareTo("error") == 0)
                                    {
                                        msgType =  MessageType.Error;
                                    }
                                    else if (msgTypeStr.ToLower().CompareTo("warning") == 0)
                                    {
                                        msgType = MessageType.Warning;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // ReadElementString throws XmlException if the element has child
                            // elements, and the catch below turns that into "".
                            retrieveStr = reader.ReadElementString();
                            break;
                        }
                    }
                }
                catch (System.Xml.XmlException ex)
                {
                    PLTSLogger.Trace(ex, "The file '" + msNotificationFile + "' is not formatted correctly:");
                    retrieveStr = "";
                }
                catch (Exception ex)
                {
                    PLTSLogger.Trace(ex, "Cannot read file '" + msNotificationFile + "':");
                    retrieveStr = "";
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader = null;
                    }
                    // Only a non-empty result replaces the stored message, so a failed or empty
                    // read keeps the previous one.
                    if (retrieveStr.Length > 0)
                    {
                        msLastMessage = retrieveStr;
                        mLastMessageType = msgType;
                    }
                }
            }
            return retrieveStr;
        }

        /// <summary>
        /// The old watcher is disposed before the new one is made, so an earlier path stops raising
        /// changes. The new watcher is not started here; both callers call StartMonitoring next.
        /// </summary>
        private void SetupFileMonitoring()
        {
            lock (sync)
            {
                if (mNotifyFileChanged != null)
                {
                    mNotifyFileChanged.Dispose();
                    mNotifyFileChanged = null;
                }

                mNotifyFileChanged = new CheckFileChange(msNotificationFile);
                mNotifyFileChanged.FileChangeEvent += new CheckFileChange.FileChangeHandler(mNotifyFileChanged_FileChangeEvent);
            }
        }

        /// <summary>
        /// Reports the stored last message, not a new read. Subscribers run on whatever thread
        /// called this, which for file changes is the thread running the change handler.
        /// </summary>
        protected virtual void OnNotificationReadEvent()
        {
            if (msLastMessage.Length == 0)
            {
                return;
            }

            // Fire the event.
            if (NotificationReadEvent != null)
            {
                NotificationReadEvent(this, new NotificationReadEventArgs(msLastMessage, mLastMessageType));
            }
        }

        private void mNotifyFileChanged_FileChangeEvent(object sender, FileSystemEventArgs e)
        {
            // Blocks the change callback thread for ReadDelayMs before reading.
            Thread.Sleep(ReadDelayMs);

            // ReadMessage has just stored the message it read, so OnNotificationReadEvent reports
            // that message; an empty read raises nothing.
            if (ReadMessage().Length > 0)
            {
                OnNotificationReadEvent();
            }
        }

        /// <summary>
        /// The watcher is stopped and disposed only on an explicit Dispose, and mbIsDisposed keeps
        /// that from running twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    if (mNotifyFileChanged != null)
                    {
                        mNotifyFileChanged.StopMonitoring();
                        mNotifyFileChanged.Dispose();
                        mNotifyFileChanged = null;
                    }
                }
            }
            base.Dispose(disposing);
        }
    }
}
