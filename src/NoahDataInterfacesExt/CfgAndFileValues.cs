using NoahDataObjects;
using System;
using System.Collections.Generic;

namespace NoahDataInterfacesExt
{
    /// <summary>
    /// Name/value pair for one configuration property. The constructor stores both strings exactly
    /// as passed, and either may be null.
    /// </summary>
    [Serializable]
    public class CfgProperty
    {
       
        private String m_Property;
        private String m_Value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="property">property name</param>
        /// <param name="value">property value</param>
        public CfgProperty(String property, String value)
        {
            m_Property = property;
            m_Value = value;
        }

        /// <summary>
        /// The name of the property
        /// </summary>
        public string Property
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        /// <summary>
        /// the value of the property
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }

    /// <summary>
    /// Holds the rows of one configuration scope as parallel lists. Entry n of Values, Ids and
    /// LastModificationDateTime describes the same row, so the three lists must be filled in the
    /// same order and kept the same length.
    /// </summary>
    [Serializable]
    public class CfgScopeValues
    {
        private String m_Scope;
        private List<byte[]> m_ScopeValues;
        private List<int> m_Ids;
        private List<DateTime> m_LastMods;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scope">Name of the cfg scope</param>
        /// <param name="values">List of values for scope as byte arrays</param>
        /// <param name="ids">List of id values found in scope</param>
        /// <param name="lastMods">List of last modification date values for each row</param>
        public CfgScopeValues(string scope, List<byte[]> values, List<int> ids, List<DateTime> lastMods)
        {
            // The lists are stored by reference, so later changes the caller makes to them show
            // through this object.
            m_Scope = scope;
            m_ScopeValues = values;
            m_Ids = ids;
            m_LastMods = lastMods;
        }

        /// <summary>
        /// Name of the cfg scope this object is associated with
        /// </summary>
        public string Scope
        {
            get { return m_Scope; }
            set { m_Scope = value; }
        }

        /// <summary>
        /// List of configuration scope values elements
        /// </summary>
        public List<byte[]> Values
        {
            get { return m_ScopeValues; }
            set { m_ScopeValues = value; }
        }

        /// <summary>
        /// List of id values found in scope
        /// </summary>
        public List<int> Ids
        {
            get { return m_Ids; }
            set { m_Ids = value; }
        }

        /// <summary>
        /// List of last modification datetimes
        /// </summary>
        public List<DateTime> LastModificationDateTime
        {
            get { return m_LastMods; }
            set { m_LastMods = value; }
        }
    }

    /// <summary>
    /// Place system level files on the DB server filesystem
    /// </summary>
    [Serializable]
    public class SystemLevelFileValues
    {
        /// <summary>
        /// One piece of a file that is sent in parts. Chuncks is the total number of parts and
        /// ChunckNo is the position of this part; the receiver needs both, together with FileName,
        /// to put the file back together.
        /// </summary>
        public SystemLevelFileValues(String fileName, Int32 chuncks, Int32 chuncksNo, Byte[] chunck)
        {
            FileName = fileName;
            Chuncks = chuncks;
            ChunckNo = chuncksNo;
            Chunck = chunck;
        }

        public string FileName { get; set; }

        public Int32 Chuncks { get; set; }

        public Int32 ChunckNo { get; set; }

        public Byte[] Chunck { get; set; }
    }
}
