/*
 * Wraps a RevServiceLicensing object to check out and release the product license and the required
 * extensions. The checkout count is static, so every RevLicenseManager in the process shares it
 * under one static lock. Each successful CheckoutLicense raises the count, and CheckinLicense
 * lowers it and calls the licensing object's CheckInExtensions only when the count reaches zero.
 * Disposing an instance disposes its own licensing object and resets the shared count to zero.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Common.Licensing;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.RevCore.Licensing
{
    /// <summary>
    /// This is intended to be a static/shared license manager for the entire Reviewer Engine code base (.NET).
    /// </summary>
    public class RevLicenseManager : DisposableObject
    {
        /// <summary>
        /// Product license codes used when a caller passes none.
        /// </summary>
        public static readonly string[] DefaultLicenseCodes = new[]
        {
            "Basic", "Standard", "Advanced"
        };
        /// <summary>
        /// Extensions used when a caller passes none: only the Data Reviewer extension.
        /// </summary>
        public static readonly List<esriLicenseExtensionCode> DefaultExtensionCodes =
            new List<esriLicenseExtensionCode> { esriLicenseExtensionCode.esriLicenseExtensionCodeDataReviewer };
        /// <summary>
        /// Static, so one lock guards the count for all instances.
        /// </summary>
        private static readonly object sync = new object();
        /// <summary>
        /// Shared by all instances; it counts successful checkouts still open across the process.
        /// </summary>
        private static int mLicenseCount = 0;
        /// <summary>
        /// Owned by this instance; CheckinLicense uses it even for checkouts made through other
        /// instances.
        /// </summary>
        private RevServiceLicensing mManageLicense = null;
        private bool mbInitialized = false;

        public RevLicenseManager()
            : this(DefaultLicenseCodes, DefaultExtensionCodes)
        {
        }

        /// <summary>
        /// Null or empty license and extension lists are replaced by the defaults independently,
        /// e.g. null licenses with a custom extension list keep those extensions and use Basic,
        /// Standard and Advanced.
        /// </summary>
        public RevLicenseManager(string[] licenses, List<esriLicenseExtensionCode> listExtensions)
        {
            if (licenses == null || licenses.Length == 0)
            {
                if (listExtensions == null || listExtensions.Count == 0)
                {
                    mManageLicense =
                        new RevServiceLicensing(RevLicenseManager.DefaultLicenseCodes, RevLicenseManager.DefaultExtensionCodes);
                }
                else
                {
                    mManageLicense =
                        new RevServiceLicensing(RevLicenseManager.DefaultLicenseCodes, listExtensions);
                }
            }
            else
            {
                if (listExtensions == null || listExtensions.Count == 0)
                {
                    mManageLicense = new RevServiceLicensing(licenses, RevLicenseManager.DefaultExtensionCodes);
                }
                else
                {
                    mManageLicense = new RevServiceLicensing(licenses, listExtensions);
                }
            }
        }

        /// <summary>
        /// Returns the process-wide count, not a count for this instance.
        /// </summary>
        public int CountLicenseCheckout
        {
            get { return mLicenseCount; }
        }

        /// <summary>
        /// Public method to checkout product license and any extensions required to run Reviewer
        /// service.
        /// </summary>
        /// <returns>True is check out successful otherwise false</returns>
        public bool CheckoutLicense()
        {
            // Passes -1 and 0 as the job id and run number that log entries are tied to.
            return CheckoutLicense(-1, 0);
        }

        /// <summary>
        /// Returns true only when Initialize succeeds. A LicenseInitializationException is logged
        /// against the job and gives false, and other exceptions propagate. Each success raises the
        /// count, so each needs a matching CheckinLicense.
        /// </summary>
        public bool CheckoutLicense(int jobID, int jobRunNumber)
        {
            bool bCheckedout = false;
            try
            {
                bCheckedout = false;
                if (mManageLicense.Initialize())
                {
                    lock (sync)
                    {
                        // The count is raised and the extensions checked out under the shared
                        // lock, so concurrent callers see a consistent count. Extensions are
                        // checked out on every success, not only the first.
                        mLicenseCount++;

                        // At least one product license has been found and checked out. Now check out 
                        // the required extension.
                        mManageLicense.CheckOutExtensions();
                        PLTSLogger.Trace("License checked out ok. Count[" + mLicenseCount + "]");
                    }
                    bCheckedout = true;
                }
            }
            catch (LicenseInitializationException e)
            {
                ServerLogging.Log(e.Message, jobID, jobRunNumber);
            }

            return bCheckedout;
        }

        /// <summary>
        /// Public method to checkin product license and any extensions in the license kit that Reviewer
        /// service depends on.
        /// </summary>
        public void CheckinLicense()
        {
            CheckinLicense(-1, 0);
        }

        /// <summary>
        /// Extra calls do nothing once the count is zero, so it never goes below zero.
        /// </summary>
        public void CheckinLicense(int jobID, int jobRunNumber)
        {
            lock (sync)
            {
                if (mLicenseCount <= 0)
                {
                    return;
                }

                mLicenseCount--;
                PLTSLogger.Trace("License checked in ok. Count[" + mLicenseCount + "]");
                // Only the check-in that brings the count to zero calls CheckInExtensions, using
                // this instance's licensing object.
                if (mLicenseCount == 0)
                {
                    PLTSLogger.Trace("License count is 0. Releasing product license...");
                    mManageLicense.CheckInExtensions();

                    //The licence was returned to the pool 
                    ServerLogging.Log(Resources.LicenseProductReleasedMsg, jobID, jobRunNumber);

                }
            }
        }

        /// <summary>
        /// Disposes the licensing object once, only when disposing is true, but always resets the
        /// shared count to zero for every instance, so later check-ins from other instances do
        /// nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (sync)
            {
                if (false == mbIsDisposed)
                {
                    if (disposing && mManageLicense != null)
                    {
                        mManageLicense.Dispose();
                        mManageLicense = null;
                    }
                }

                mLicenseCount = 0;
            }

            base.Dispose(disposing);
        }
    }
}
