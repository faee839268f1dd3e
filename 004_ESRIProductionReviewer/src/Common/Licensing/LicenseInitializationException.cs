/*
 * Builds a licence failure exception whose Message is composed text rather than the base message.
 * The text is a heading resource line followed by one formatted line for each failed product, or
 * for the one failed extension, each line ending in CRLF. ToString returns that same text.
 */
using System;
using System.Collections.Generic;

using ESRI.ArcGIS.esriSystem;

using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.Common.Licensing
{
    /// <summary>
    /// Message lists every product or extension that could not be initialized, with its status.
    /// </summary>
    [Serializable]
    public class LicenseInitializationException : ApplicationException
    {
        private string errorMessage;

        public LicenseInitializationException(string msg)
            : base(msg)
        {
            errorMessage = msg;
        }

        public LicenseInitializationException(Dictionary<esriLicenseProductCode, esriLicenseStatus> productStatus)
            : base(Resources.LicenseProductInitErrorStatusMsg)
        {
            string msg = Resources.LicenseProductInitErrorStatusMsg + "\r\n";
            foreach (var item in productStatus)
            {
                msg += String.Format(Resources.LicenseProductInitError, item.Key, Resources.LicenseProductInitErrorStatusMsg, item.Value) + "\r\n";
                // Each product code is also stored in Data with its status, so a caller can read
                // the failures without parsing text. The keys come from a dictionary, so Data.Add
                // never sees a duplicate.
                Data.Add(item.Key, item.Value);
            }
            errorMessage = msg;
        }

        /// <summary>
        /// Unlike the product constructor, this one puts nothing into Data.
        /// </summary>
        public LicenseInitializationException(esriLicenseExtensionCode extension, esriLicenseStatus status)
            : base(Resources.LicenseExtensionInitErrorStatusMsg)
        {
            errorMessage = Resources.LicenseExtensionInitErrorStatusMsg + "\r\n" +
                String.Format(Resources.LicenseExtensionInitError, extension, Resources.LicenseExtensionInitErrorStatusMsg, status) + "\r\n";
        }

        public override string Message
        {
            get { return errorMessage; }
        }

        public override string ToString()
        {
            return this.Message;
        }
    }
}
