using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Threading;
using System.Messaging;
using System.Security.Principal;
using System.Configuration;
using System.Security.AccessControl;
using System.Security.Permissions;

using ESRI.Production.Reviewer;
using ESRI.Production.Reviewer.Engine;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Solution.Engine;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geoprocessing;

namespace ESRI.Production.Reviewer.RevCore.Licensing
{
  /// <summary>
  /// Processing Framework's implementation of LicensedObject
  /// </summary>
  /// <remarks>
  /// This is indented to be a thread safe class.
  /// We are not allowing the user to modify the 
  /// licenses or extensions after Initialization is complete,
  /// </remarks>
  public class RevServiceLicensing : ESRI.Production.Reviewer.Common.Licensing.LicensedObject
  {
    /// <summary>
    /// One lock shared by every instance, so all instances serialize their changes to the product
    /// and extension lists and their initialization against each other.
    /// </summary>
    private static readonly object sync = new object();
    /// <summary>
    /// These names must match the strings AddLicenseCode accepts, or the default constructor throws
    /// a ConfigurationErrorsException.
    /// </summary>
    private static readonly string[] DefaultLicenseCodes = new string[]{"Basic", "Standard", "Advanced"};
    private static readonly List<esriLicenseExtensionCode> DefaultExtensionCodes = new List<esriLicenseExtensionCode>(new esriLicenseExtensionCode[]{esriLicenseExtensionCode.esriLicenseExtensionCodeDataReviewer});
    /// <summary>
    /// Once this is true, every Add method returns silently without changing the lists, so codes
    /// must be added before Initialize succeeds.
    /// </summary>
    private bool mbIsInitialized = false;
    private bool mbAcquireLicenses = false;
    
    /// <summary>
    /// The default constructor uses Basic, Standard and Advanced, and the Data Reviewer extension, respectively.
    /// </summary>
    public RevServiceLicensing() : this(DefaultLicenseCodes, DefaultExtensionCodes) { }

    /// <summary>
    /// Constructor to take the product code and a list of extensions.
    /// In practice, the caller shouldn't ask for licensed products or extensions
    /// not being used in their application.
    /// </summary>
    /// <param name="licenses">an array of product license codes</param>
    /// <param name="listExtensions">a list of extension license codes</param>
    public RevServiceLicensing(string[] licenses, List<esriLicenseExtensionCode> listExtensions) {
      
        // A null or empty array falls back to the defaults, so the product list is never left
        // empty by construction.
        if (licenses == null || licenses.Length == 0)
        {
        foreach (string license in DefaultLicenseCodes) {
            AddLicenseCode(license);
            }
        }
        else
        {
        foreach (string license in licenses) {
            AddLicenseCode(license);
            }
        }

        // Extensions follow the same rule: null or empty means only the Data Reviewer extension.
        if (listExtensions == null || listExtensions.Count == 0)
        {
          foreach (esriLicenseExtensionCode extCode in DefaultExtensionCodes)
          {
            AddExtensionCode(extCode);
          }
        } 
        else
        {
          foreach (esriLicenseExtensionCode extCode in listExtensions)
          {
            AddExtensionCode(extCode);
          }
        }
    mbAcquireLicenses = true;
    }

    /// <summary>
    /// Thread safe call to the protected variable
    /// </summary>
    public override bool Initialized 
    {
      get {
        // Read without taking the lock; the setter and Initialize are the only writers, and both
        // hold it.
        return mbIsInitialized;
      }

      set {
        lock(sync)
        {
          mbIsInitialized = value;
        }
      }
    }

    /// <summary>
    /// Only the base class should be using this method, and only once.
    /// The caller can re-call the method as much time as it's wants to,
    /// since the method will return before actually executing code if
    /// the initialization has already been done.
    /// </summary>
    /// <returns></returns>
    public override bool Initialize()
    {
      // The check and the acquisition happen under the same lock, so two threads cannot both see
      // false and both acquire licenses.
      lock(sync) {
        if (Initialized) {
          return true;
        }
        // Any licenses held from an earlier failed attempt are released before the base class
        // tries again with the current lists.
        ReleaseLicenses();
        // The property setter locks sync again inside this block; that works because Monitor locks
        // are re-entrant for the same thread.
        Initialized = base.Initialize();
      }

      return Initialized;
    }

    /// <summary>
    /// Thread safe call to the base class implementation
    /// </summary>
    public override void ReleaseLicenses()
    {
      lock(sync) {
        base.ReleaseLicenses();
      }
    }

    /// <summary>
    /// Method to add licenses after construction, but before Initialize.
    /// </summary>
    /// <param name="licenses"></param>
    /// <param name="replaceExisting"></param>
    public void AddLicenseCodes(string[] licenses, bool replaceExisting)
    {
      // The Initialized check runs before argument validation, so after initialization even a null
      // array returns quietly instead of throwing.
      if (Initialized) {
        return;
      }

      if (licenses == null || licenses.Length == 0) {
      throw new System.ArgumentException("The licenses parameter must contain at least one product code");
      }

      lock (sync)
      {
      // With replaceExisting set, Clear and the re-adds run under one lock, so no other thread
      // sees the list half rebuilt.
      if (replaceExisting) {
        base.mpListProducts.Clear();
      }

      foreach (string license in licenses) {
        // An unknown name throws partway through, so earlier names in the array stay added, and
        // with replaceExisting the old list is already gone.
        AddLicenseCode(license);
      }
    }
  }

    /// <summary>
    /// Add a license code without replacing existing - may throw an exception for invalid license code
    /// </summary>
    /// <param name="licenseCode"></param>
  public void AddLicenseCode(string licenseCode) 
  {
      if (Initialized)
      {
          return;
      }

      lock (sync)
      {
          // The match ignores case through ToLower but not surrounding spaces; " Basic" is
          // rejected.
          if (licenseCode.ToLower().CompareTo("advanced") == 0)
          {
              base.mpListProducts.Add(esriLicenseProductCode.esriLicenseProductCodeAdvanced);
          }
          else if (licenseCode.ToLower().CompareTo("standard") == 0)
          {
              base.mpListProducts.Add(esriLicenseProductCode.esriLicenseProductCodeStandard);
          }
          else if (licenseCode.ToLower().CompareTo("basic") == 0)
          {
              base.mpListProducts.Add(esriLicenseProductCode.esriLicenseProductCodeBasic);
          }
          else if (licenseCode.ToLower().CompareTo("engine") == 0)
          {
              base.mpListProducts.Add(esriLicenseProductCode.esriLicenseProductCodeEngine);
          }
          else if (licenseCode.ToLower().CompareTo("arcserver") == 0)
          {
              base.mpListProducts.Add(esriLicenseProductCode.esriLicenseProductCodeArcServer);
          }
          else
          {
              // Callers read an unrecognised product name as a configuration error, not an
              // argument error.
              throw new System.Configuration.ConfigurationErrorsException(string.Format(ReviewerServiceLibrary.Properties.Resources.LicenseProductCodeInvalidError, licenseCode));
          }
      }
  }

    /// <summary>
    /// Add an extension code after construction, but before Initialize - NO EXCEPTIONS
    /// </summary>
    /// <param name="extensionCode"></param>
  public void AddExtensionCode(esriLicenseExtensionCode extensionCode) 
  {
    if (Initialized) {
      return;
    }

    lock (sync)
    {
      // No duplicate check: adding the same extension twice leaves it in the list twice.
      base.mpListExtensions.Add(extensionCode);
    }
  }

    /// <summary>
    /// Add extension codes after construction, but before Initialize, with replacing
    /// </summary>
    /// <param name="listOfExtensions"></param>
    /// <param name="replaceExisting"></param>
  public void AddExtensionCode(List<esriLicenseExtensionCode> listOfExtensions , bool replaceExisting)
  {
    // Same ordering as AddLicenseCodes: once initialized, the call returns before the empty-list
    // check can throw.
    if (Initialized) {
          return;
        }

    if (listOfExtensions == null || listOfExtensions.Count == 0) {
      throw new System.ArgumentException("The extension parameter must contain at least one extension code");
    }
    
    lock (sync)
    {
      if (replaceExisting) {
        base.mpListExtensions.Clear();
      }

      foreach (esriLicenseExtensionCode extCode in listOfExtensions) {
        // Calls the single-item overload, which locks sync again; re-entrant locking lets this
        // nested call proceed.
        AddExtensionCode(extCode);
      }
    }
  }

  /// <summary>
  /// Determines the product licenses for a geodatabase connection string,
  /// and optionally replaces the products to acquire with them.
  /// </summary>
  /// <param name="gdbConnection"></param>
  /// <param name="acquire"></param>
  /// <returns></returns>
  public List<esriLicenseProductCode> GetProductLicenses(string gdbConnection, bool acquire)
  {
    // Asking to replace the products after initialization throws, but a plain query (acquire
    // false) is still allowed.
    if (acquire && Initialized) {
      throw new ArgumentException("Licenses cannot be acquired after the licensed object has been initialized");
    }

    List<esriLicenseProductCode> mpList = new List<esriLicenseProductCode>();

    if (acquire) {
      // The product list is cleared before the connection string is inspected, so a later
      // exception here leaves it empty.
      base.mpListProducts.Clear();
    }

      //gdbConnection is a connectionstring
    int posn = gdbConnection.ToLower().IndexOf(".sde");
    // IndexOf returns 0 when the extension starts the string, and that case is treated the same as
    // not found.
    if (posn > 0)
    {
      PLTSLogger.Trace("GetProductLicenses: RDBMS connection string. Need Standard");
    }
    else if (gdbConnection.ToLower().IndexOf(".mdb") > 0)
    {
      PLTSLogger.Trace("GetProductLicenses: pgdb connection string. Need Basic");
      mpList.Add(esriLicenseProductCode.esriLicenseProductCodeBasic);
    }
    else if (gdbConnection.ToLower().IndexOf(".gdb") > 0)
    {
      PLTSLogger.Trace("GetProductLicenses: file gdb connection string. Need Basic");
      mpList.Add(esriLicenseProductCode.esriLicenseProductCodeStandard);
    }

    mpList.Add(esriLicenseProductCode.esriLicenseProductCodeBasic);
    mpList.Add(esriLicenseProductCode.esriLicenseProductCodeStandard);
    mpList.Add(esriLicenseProductCode.esriLicenseProductCodeAdvanced);
    // Only with acquire set is the returned list also appended to the products the base class will
    // acquire.
    if (acquire) 
      mpListProducts.AddRange(mpList);
  
      return mpList;
    }
    
  }
}
