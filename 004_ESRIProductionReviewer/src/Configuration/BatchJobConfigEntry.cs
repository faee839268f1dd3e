/*
 * Holds one batch job entry read from an "add" element: the value attribute gives the batch job
 * file path, and the optional pdb and pdbversion attributes give the production database and its
 * version. GetBatchJobConfigEntry picks the concrete subclass from the node's attributes, so
 * callers normally create entries through it. Description, Equals, GetBatchJob and ToXML throw
 * NotImplementedException here, so every subclass that is used must override them.
 */
using System;
using System.IO;
using System.Xml;

using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.ReviewerServiceLibrary;
using ESRI.Production.Reviewer.Engine;

using pEng = ESRI.Production.Engine;
using pRevEng = ESRI.Production.Reviewer.Engine;



namespace ESRI.Production.Reviewer.Configuration
{
    public class BatchJobConfigEntry
    {
        #region "Static member variables"
        /// <summary>
        /// Attribute and element names shared by the node constructor and the factory, so both
        /// check the same markup.
        /// </summary>
        public static readonly String NodeName = "add";
        public static readonly String KeyAttribute = "key";
        public static readonly String ValueAttribute = "value";
        public static readonly String ProductionDatabaseAttribute = "pdb";
        public static readonly String ProductionDatabaseVersionAttribute = "pdbversion";
        #endregion
        #region "Private member variables"
        revserviceBatchjobConfigEntry m_eConfigEntryType;
        string m_strRBJFile = "";
        string m_strProductionDatabase = "";
        string m_strPDBVersion = "";
        #endregion
        #region "Constructors"
        /// <summary>
        /// Builds an entry straight from a file path, with the production database and version left
        /// as "".
        /// </summary>
        protected BatchJobConfigEntry(String strBatchJobfile, revserviceBatchjobConfigEntry eEntryType)
        {
            m_strRBJFile = strBatchJobfile;
            m_eConfigEntryType = eEntryType;
        }
        protected BatchJobConfigEntry(XmlNode node, revserviceBatchjobConfigEntry eEntryType)
        {
            //validate node argument
            if (node == null) throw new NullReferenceException("XmlNode is null");
            // The element name is compared without regard to case, so "ADD" is accepted as well.
            if (!node.LocalName.Equals(NodeName, StringComparison.CurrentCultureIgnoreCase)) throw new Exception("XmlNode is not a valid Batch Job configuration entry. Name of node \"" + node.LocalName + "\" is incorrect. Node name must be \"" + NodeName + "\"");
            // The key attribute must be present, although its value is not stored.
            if (node.Attributes.GetNamedItem(KeyAttribute) == null) throw new Exception("XmlNode is not a valid Batch Job configuration entry. \"" + KeyAttribute + "\" attribute is missing.");
            if (node.Attributes.GetNamedItem(ValueAttribute) == null) throw new Exception("XmlNode is not a valid Batch Job configuration entry. \"" + ValueAttribute + "\" attribute is missing.");

            // InnerText of an attribute node is its value text.
            m_strRBJFile = node.Attributes.GetNamedItem(ValueAttribute).InnerText;
            m_eConfigEntryType = eEntryType;
            // The database attributes are optional; when absent, the fields keep their ""
            // defaults.
            if (node.Attributes.GetNamedItem(ProductionDatabaseAttribute) != null) m_strProductionDatabase = node.Attributes.GetNamedItem(ProductionDatabaseAttribute).InnerText;
            if (node.Attributes.GetNamedItem(ProductionDatabaseVersionAttribute) != null) m_strPDBVersion = node.Attributes.GetNamedItem(ProductionDatabaseVersionAttribute).InnerText;
        }
        #endregion
        #region "Properties"
        public revserviceBatchjobConfigEntry ConfigEntryType
        {
            get
            {
                return m_eConfigEntryType;
            }
        }
        public String BatchJobFile
        {
            get
            {
                return m_strRBJFile;
            }
        }
        public virtual String BatchJobName
        {
            get
            {
                // Drops the folder and extension, e.g. "C:\\jobs\\Roads.rbj" gives "Roads".
                return Path.GetFileNameWithoutExtension(m_strRBJFile);
            }
        }
        public virtual String Description
        {
            get
            {
                throw new NotImplementedException("This property must be implemented by derived class");
            }
        }
        public String ProductionDatabase
        {
            get
            {
                return m_strProductionDatabase;
            }
            set
            {
                m_strProductionDatabase = value;
            }
        }
        public String ProductionDatabaseVersion
        {
            get
            {
                return m_strPDBVersion;
            }
            set
            {
                m_strPDBVersion = value;
            }
        }
        #endregion
        #region "Public member functions"
        public virtual Boolean Equals(BatchJobConfigEntry OtherConfigEntry)
        {
            throw new NotImplementedException("This method must be implemented by derived class");
        }
        public virtual pEng.IRevBatchJob GetBatchJob()
        {
            throw new NotImplementedException("This method must be implemented by derived class");
        }
        public virtual String ToXML()
        {
            throw new NotImplementedException("This method must be implemented by derived class");
        }

        #endregion
        #region "Static public member functions"
        public static BatchJobConfigEntry GetBatchJobConfigEntry(XmlNode node)
        {
            //validate node argument
            if (node == null) throw new NullReferenceException("XmlNode is null");
            // An entry is treated as a product library entry only when it has
            // PLBatchJobConfigEntry's product library attribute; any other node becomes a
            // file-based entry.
            if (node.Attributes.GetNamedItem(PLBatchJobConfigEntry.ProductLibraryAttribute) != null)
                return new PLBatchJobConfigEntry(node);
            else
                return new FileBatchJobConfigEntry(node);
        }
        #endregion
    }
}
