/*
 * Exception raised when ArcGIS licensing cannot be initialised, built from a plain message, from a
 * status for each failed product, or from one extension and its status. Each constructor composes
 * its own full text and keeps it in errorMessage, which Message and ToString return, while the
 * base class receives only the resource header.
 */
using System;
using System.Collections.Generic;

using ESRI.ArcGIS.esriSystem;

using UpdateResources = ESRI.Production.Reviewer.BatchJobUpdaterLibrary.UpdateResources;

namespace ESRI.Production.Reviewer.RevUpdateCore.Licensing
{
    [Serializable]
    public class LicenseInitializationException : ApplicationException
    {
        #region Private Fields
        protected Dictionary<esriLicenseProductCode, esriLicenseStatus> mDictProductStatus;
        private string errorMessage;
        #endregion

        #region Public Constructors
        public LicenseInitializationException(string msg)
            : base(msg)
        {
            errorMessage = msg;
        }

        /// <summary>
        /// Appends one formatted line per product to the header and also stores each code/status
        /// pair in Data, so callers can read the statuses without parsing text. An empty dictionary
        /// leaves just the header and a line break.
        /// </summary>
        public LicenseInitializationException(Dictionary<esriLicenseProductCode, esriLicenseStatus> productStatus)
            : base(UpdateResources.Resources.LicenseProductInitError)
        {
            string msg = UpdateResources.Resources.LicenseProductInitError + "\r\n";

            foreach (var item in productStatus)
            {
                msg += String.Format(UpdateResources.Resources.LicenseProductInitErrorStatusMsg, item.Key.ToString(), item.Value.ToString());
                Data.Add(item.Key, item.Value);
            }

            errorMessage = msg;
        }

        /// <summary>
        /// Unlike the product constructor, this one adds nothing to Data.
        /// </summary>
        public LicenseInitializationException(esriLicenseExtensionCode extension, esriLicenseStatus status)
            : base(UpdateResources.Resources.LicenseExtensionInitError)
        {
            string msg = UpdateResources.Resources.LicenseExtensionInitError + "\r\n" +
            String.Format(UpdateResources.Resources.LicenseExtensionInitErrorStatusMsg, extension.ToString(), status.ToString()) + "\r\n";

            errorMessage = msg;
        }
        #endregion

        #region Overriden Properties & Methods
        public override string Message
        {
            get
            {
                return errorMessage;
            }
        }

        /// <summary>
        /// Returns only the message, so the type name and stack trace that Exception.ToString would
        /// include are left out.
        /// </summary>
        public override string ToString()
        {
            return this.Message;
        }
        #endregion

    }
}
