/*
 * Acquires a product licence and extension licences through an IAoInitialize and gives them back
 * on disposal. A subclass fills mpListProducts and mpListExtensions. Initialize must run first: it
 * creates the initializer and picks the product that CheckOutExtensions later uses. Extensions
 * that were checked out are tracked, so repeated checkouts skip them and check-in returns exactly
 * those. Dispose calls ReleaseLicenses.
 */
using System.Collections.Generic;

using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.Common.Licensing
{
    /// <summary>
    /// Holds the product and extension licences of the process through the host's licence
    /// initializer. The subclass fills the lists; Initialize takes the first available product.
    /// </summary>
    public class LicensedObject : DisposableObject
    {
        protected List<esriLicenseProductCode> mpListProducts = new List<esriLicenseProductCode>();
        protected List<esriLicenseExtensionCode> mpListExtensions = new List<esriLicenseExtensionCode>();
        /// <summary>
        /// Holds the extensions this object checked out, in checkout order. CheckInExtensions
        /// returns only these and then clears the list.
        /// </summary>
        private readonly List<esriLicenseExtensionCode> mCheckedOut = new List<esriLicenseExtensionCode>();
        private IAoInitialize mipAoInit = null;
        /// <summary>
        /// Holds the product Initialize acquired; extension availability is asked for under it.
        /// </summary>
        private esriLicenseProductCode mProduct;
        private bool mbInitialized = false;

        public virtual bool Initialized
        {
            get { return mbInitialized; }
            set { mbInitialized = value; }
        }

        /// <summary>
        /// Initializes the first product of the list the initializer has available; throws
        /// LicenseInitializationException, with each product's status, when none is.
        /// </summary>
        public virtual bool Initialize()
        {
            if (mpListProducts.Count == 0)
            {
                throw new LicenseInitializationException(Resources.LicenseNoProductsError);
            }
            if (mipAoInit == null)
            {
                mipAoInit = new AoInitializeClass();
            }
            // Collects the last status of each product tried and not checked out, so the exception
            // can report every one of them.
            Dictionary<esriLicenseProductCode, esriLicenseStatus> failed = new Dictionary<esriLicenseProductCode, esriLicenseStatus>();
            foreach (esriLicenseProductCode product in mpListProducts)
            {
                esriLicenseStatus status = mipAoInit.IsProductCodeAvailable(product);
                if (status == esriLicenseStatus.esriLicenseAvailable)
                {
                    status = mipAoInit.Initialize(product);
                    if (status == esriLicenseStatus.esriLicenseCheckedOut)
                    {
                        mProduct = product;
                        PLTSLogger.Trace(string.Format(Resources.LicenseProductAcquiredMsg, product));
                        return true;
                    }
                }
                // Holds either the availability status or, for a product that was available, the
                // status that Initialize returned.
                failed[product] = status;
            }
            throw new LicenseInitializationException(failed);
        }

        /// <summary>
        /// Checks out every extension of the list for the initialized product; throws
        /// LicenseInitializationException at the first one that is not available.
        /// </summary>
        public void CheckOutExtensions()
        {
            foreach (esriLicenseExtensionCode extension in mpListExtensions)
            {
                // Skips extensions already held, including duplicates in the list, so a second
                // call checks nothing out again.
                if (mCheckedOut.Contains(extension))
                {
                    continue;
                }
                esriLicenseStatus status = mipAoInit.IsExtensionCodeAvailable(mProduct, extension);
                if (status == esriLicenseStatus.esriLicenseAvailable)
                {
                    status = mipAoInit.CheckOutExtension(extension);
                }
                // A throw here leaves the extensions already checked out in this call recorded, so
                // CheckInExtensions still returns them.
                if (status != esriLicenseStatus.esriLicenseCheckedOut)
                {
                    throw new LicenseInitializationException(extension, status);
                }
                mCheckedOut.Add(extension);
            }
        }

        public void CheckInExtensions()
        {
            if (mCheckedOut.Count == 0)
            {
                return;
            }
            foreach (esriLicenseExtensionCode extension in mCheckedOut)
            {
                mipAoInit.CheckInExtension(extension);
            }
            PLTSLogger.Trace(string.Format(Resources.LicenseExtensionReleasedMsg, string.Join(", ", mCheckedOut)));
            mCheckedOut.Clear();
        }

        /// <summary>Checks in the extensions and shuts the initializer down.</summary>
        public virtual void ReleaseLicenses()
        {
            if (mipAoInit == null)
            {
                return;
            }
            CheckInExtensions();
            // Initialize never sets this flag, so Shutdown runs only when a subclass or caller has
            // set Initialized to true.
            if (Initialized)
            {
                mipAoInit.Shutdown();
                PLTSLogger.Trace(string.Format(Resources.LicenseProductReleasedMsg, mProduct));
            }
            // Once the initializer is dropped, a later call returns at once, and Initialize
            // creates a new one.
            mipAoInit = null;
            Initialized = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed && disposing)
            {
                ReleaseLicenses();
            }
            base.Dispose(disposing);
        }
    }
}
