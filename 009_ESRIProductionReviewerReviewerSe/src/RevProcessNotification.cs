/*
 * Passes short text messages between processes through one XML file: a sender instance overwrites
 * the file with a single message, and a reader instance watches the file and raises
 * NotificationReadEvent with what it reads. The role is fixed at construction; WriteMessage does
 * nothing on a reader and ReadMessage returns an empty string on a sender. A reader builds a file
 * watcher in the constructor and again whenever NotificationFile is set, and each change event
 * leads to ReadMessage and then OnNotificationReadEvent. A static lock serializes writing, reading
 * and watcher setup across instances, and LastMessage and LastMessageType hold the latest
 * non-empty message.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Threading;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Logging;
using DSPrm = ESRI.Production.Reviewer.DataCommon.DataSourceParameters;

namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    /// <summary>
    /// Carries one message and its type to NotificationReadEvent subscribers; the one-argument
    /// constructor leaves the type as Info.
    /// </summary>
    public class NotificationReadEventArgs : System.EventArgs
    {
        private string mMessageRead = "";
        private MessageType mMessageType = MessageType.Info;

        public NotificationReadEventArgs(string msg){
            mMessageRead = msg;
        }
        public NotificationReadEventArgs(string msg, MessageType msgType){
            mMessageRead = msg;
            mMessageType = msgType;
        }
         public string Message{
             get{return mMessageRead;}
         }
        public MessageType MessageType{
           get{return mMessageType;}
        }

       
    }
    public class RevProcessNotification : ESRI.Production.Reviewer.Common.DisposableObject
    {
        #region Private GVariables
        /// <summary>
        /// Static, so one lock is shared by every instance in the process, whatever file each one
        /// uses.
        /// </summary>
        private static readonly object sync = new object();
        #endregion

        #region Internal Constants

        /// <summary>
        /// Pause before reading after a change event, giving the writer time to finish the file.
        /// </summary>
        private const int ReadDelayMs = 200;
        /// <summary>
        /// File layout shared by WriteMessage and ReadMessage: a root element holding one message
        /// element whose messagetype attribute is the lower-cased type name and whose text is the
        /// message, so Warning with "Done" gives messagetype "warning" and text Done.
        /// </summary>
        private const string ROOT = "root";
        private const string MESSAGE = "message"; 
        private const string MSGTYPE = "messagetype";
        
        #endregion

        private string msNotificationFile; 
        private NotificationTypeEnum mNotifyType;
        /// <summary>
        /// Watcher for the notification file; created only for a reader, and replaced each time the
        /// path is set.
        /// </summary>
        private ESRI.Production.Reviewer.Common.FileNotification.CheckFileChange mNotifyFileChanged = null;
        private string msLastMessage = "";
        private MessageType mLastMessageType = MessageType.Info;
        
        /// <summary>
        /// Writer settings: UTF-8 with a declaration, indented, and CloseOutput so that closing the
        /// XmlWriter also closes the FileStream under it.
        /// </summary>
        private XmlWriterSettings settingsXML = null;

        #region revision event handler
        public delegate void NotificationReadHandler(object RevCheckFileChange, NotificationReadEventArgs e);
        public event NotificationReadHandler NotificationReadEvent;
        #endregion
	
        #region Constructor
        public RevProcessNotification(string notificationFile, NotificationTypeEnum notifyType)
        {
            msNotificationFile = notificationFile;
            mNotifyType = notifyType;
            // Only a reader watches the file; a sender just writes to it.
            if (notifyType == NotificationTypeEnum.NotifyReader)
            {
                this.SetupFileMonitoring();
                this.StartMonitoring();
            }

            msLastMessage = "";

            settingsXML = new XmlWriterSettings();
            settingsXML.OmitXmlDeclaration = false;
            settingsXML.CloseOutput = true;
            settingsXML.Encoding = System.Text.Encoding.UTF8;
            settingsXML.Indent = true;
            settingsXML.IndentChars = "   ";
        }
        #endregion

        #region Public properties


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
            // On a reader, setting the path replaces the watcher with one on the new path and
            // starts it; a sender only stores the path.
            set
            {
                msNotificationFile = value;
                if (mNotifyType == NotificationTypeEnum.NotifyReader)
                {
                    this.SetupFileMonitoring();
                    this.StartMonitoring();
                }
            } 
        }

        #endregion

        #region Public methods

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
            WriteMessage(msg, MessageType.Info);
        }
        public void WriteMessage(string msg, MessageType msgType)
        {
            
            // Calls on a reader are ignored without any logging.
            if (this.mNotifyType != NotificationTypeEnum.NotifySender)
            {
                
                return;
            }

            FileStream fileStream;
            XmlWriter xmlWriter;

            lock (sync)
            {

                fileStream = null;
                xmlWriter = null;

                try
                {


                    // FileMode.Create truncates any existing file, so each write replaces the
                    // previous message rather than appending.
                    fileStream = new FileStream(this.NotificationFile, FileMode.Create);
                    xmlWriter = XmlWriter.Create(fileStream, settingsXML);

                    try
                    {
                        xmlWriter.WriteStartDocument();
                        xmlWriter.WriteStartElement(RevProcessNotification.ROOT);
                        xmlWriter.WriteStartElement(RevProcessNotification.MESSAGE);
                        xmlWriter.WriteAttributeString(RevProcessNotification.MSGTYPE, msgType.ToString().ToLower());
                        xmlWriter.WriteString(msg);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                        // The cached last message changes only after the whole document was
                        // written without an exception.
                        this.msLastMessage = msg;
                        this.mLastMessageType = msgType;
                    }
                    catch (Exception exc)
                    {
                        PLTSLogger.Trace(exc, "Exception writing content '" + msg + "':");
                    }
                    finally
                    {
                        if (xmlWriter != null)
                        {
                            // Closing the writer flushes it and, through CloseOutput, closes the
                            // file stream too.
                            xmlWriter.Close();
                            xmlWriter = null;
                        }
                    }



                }
                catch (Exception exc)
                {
                    // Failures opening the file are logged and swallowed; the cached last message
                    // stays unchanged.
                    PLTSLogger.Trace(exc, "Cannot open file '" + this.NotificationFile + "' for read/write:");
                }
            }
           
           
        }

        public string ReadMessage()
        {
            // A sender always gets an empty string, and a missing file also returns empty without
            // logging.
            if (this.mNotifyType != NotificationTypeEnum.NotifyReader)
            {
                return "";
            }
            if (!File.Exists(msNotificationFile))
            {
                return "";
            }
  
            string msg = "";

            lock (sync)
            {

                FileStream fileStream = null;
                XmlTextReader xmlReader = null;
                MessageType msgType = MessageType.Info;
                try
                {

                    // Read-only and shared, so a writer can still replace the file meanwhile.
                    fileStream = new FileStream(this.msNotificationFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    xmlReader = new XmlTextReader(fileStream);
                    // With no resolver, the reader fetches no external DTDs or entities named in
                    // the file.
                    xmlReader.XmlResolver = null;

                    while (xmlReader.Read())
                    {
                        // Only the first message element is read; the loop stops at it.
                        if (xmlReader.IsStartElement(RevProcessNotification.MESSAGE))
                        {

                            if (xmlReader.HasAttributes)
                            {

                                try
                                {
                                    string attribRead = xmlReader.GetAttribute(RevProcessNotification.MSGTYPE);
                                    // When the attribute is missing, GetAttribute returns null and
                                    // ToLower throws; the empty catch then leaves the type as
                                    // Info, as does any value other than error or warning,
                                    // compared ignoring case.
                                    if (attribRead.ToLower().CompareTo("error") == 0)
                                    {
                                        msgType = MessageType.Error;
                                    }
                                    else if (attribRead.ToLower().CompareTo("warning") == 0)
                                    {
                                        msgType = MessageType.Warning;
                                    }
                                }
                                catch
                                {
                                }
                                
                            }

                            // Reads the element's text content and moves the reader past the
                            // element.
                            msg = xmlReader.ReadElementString();
                            break;
                        }
                    }
                }
                catch (System.Xml.XmlException xRead)
                {
                    // A malformed or half-written file is logged and reported as an empty message.
                    PLTSLogger.Trace(xRead, "The file '" + this.msNotificationFile + "' is not formatted correctly:");
                    msg = "";
                }
                catch (Exception exc)
                {
                    PLTSLogger.Trace(exc, "Cannot read file '" + this.msNotificationFile + "':");
                    msg = "";
                }
                finally
                {
                    if (xmlReader != null)
                    {
                        xmlReader.Close();
                        xmlReader = null;
                    }
                    // An empty result, whether from an error, an empty element or no message
                    // element, keeps the previous LastMessage and type.
                    if (msg.Length > 0)
                    {
                        msLastMessage = msg;
                        mLastMessageType = msgType;
                    }
                    
                }

            }
            return msg;
        }

        #endregion

        #region private functions

        private void SetupFileMonitoring()
        {

            lock (sync)
            {
                // Runs under the shared lock so a path change cannot interleave with a read or
                // write in progress; the old watcher is disposed before the new one is made.
                if (mNotifyFileChanged != null)
                {
                    mNotifyFileChanged.Dispose();
                    mNotifyFileChanged = null;
                }
                mNotifyFileChanged = new ESRI.Production.Reviewer.Common.FileNotification.CheckFileChange(this.msNotificationFile);
                mNotifyFileChanged.FileChangeEvent += new ESRI.Production.Reviewer.Common.FileNotification.CheckFileChange.FileChangeHandler(mNotifyFileChanged_FileChangeEvent);
            }
      
        }

        /// <summary>
        /// Raises the event with the cached last message, which ReadMessage has just set; an empty
        /// message raises nothing.
        /// </summary>
        protected virtual void OnNotificationReadEvent()
        {
            if(msLastMessage.Length == 0){
                return;
            }
            
            //Send the notification
            if (NotificationReadEvent != null)
            {
                NotificationReadEvent(this, new NotificationReadEventArgs(msLastMessage, mLastMessageType));
            }
        }
	
	
	#endregion

        #region eventhandlers

        private void mNotifyFileChanged_FileChangeEvent(object sender, System.IO.FileSystemEventArgs e)
        {
            //need a delay to let the file copy complete
            System.Threading.Thread.Sleep(RevProcessNotification.ReadDelayMs);

            // ReadMessage returns empty on any error or an empty message, and then no event is
            // raised.
            if (this.ReadMessage().Length > 0)
            {
                this.OnNotificationReadEvent();
            }
        }

        #endregion

        /// <summary>
        /// Stops and disposes the watcher only on an explicit dispose that has not already
        /// happened; the base class is called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            
            // If you need thread safety, use a lock around these  
            // operations, as well as in your methods that use the resource.
            if (!mbIsDisposed)
            {
                // Dispose of the resources the class owns.
                // Unsubscribe from event sinks and shut down external resources.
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
