/*
 * Holds the string constants of the sample-info reader and writer: XPath queries, child element
 * names, file and schema names, the data folder extension and a version string. Because they are
 * const, their values are compiled into every assembly that uses them, so a change here needs
 * those callers rebuilt.
 */
using System;
using Agilent.MassSpectrometry;
using System.Xml.Schema;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    class Globals
    {
        #region Constants
        /// <summary>
        /// A leading // makes an XPath query match the node at any depth, starting from the
        /// document root.
        /// </summary>
        public const string ATTRIB = @"//AttributeInformation/Attributes";
        public const string JOBDATA = @"//JobDataList/JobData";
        public const string SAMPLEINFO = @"SampleInfo";
        /// <summary>
        /// Has no leading slash, so it resolves from the current context node, starting with its
        /// SampleInfo child.
        /// </summary>
        public const string SAMPLEDATAARRAY = @"SampleInfo/SampleDataArray";
        public const string ATTRIBUTEID = @"AttributeID";
        public const string SYSTEMNAME = @"SystemName";
        public const string DISPLAYNAME = @"HeaderName";
        public const string DATATYPE = @"DataType";
        public const string DATAVALUE = @"DataValue";
        public const string PARAMS = @"//Params";
        public const string INSTRNAME = @"//InstrumentName";
        public const string NAME = @"Name";
        public const string DISPNAME = @"DisplayName";
        public const string VALUE = @"Value";
        public const string UNITS = @"Units";
        public const string FIELD = @"Field";
        public const string SMPINFO = "SampleInfo";
        public const string VERSION = "Version";
        /// <summary>
        /// The text written or compared under the VERSION name.
        /// </summary>
        public const string VERSIONSTR = "1.0";
        /// <summary>
        /// Lowercase names. WKLXML and CONTENTSXML differ only in letter case from
        /// Worklist_FileName and Contents_FileName in SharedMSStrings.
        /// </summary>
        public const string SMPINFOFILE = "sample_info.xml";
        public const string WKLXML = "worklist.xml";
        public const string CONTENTSXML = "contents.xml";
        public const string DATAFILEEXT = ".d";
        public const string CNTSCHEMAPATH = "Contents.xsd";
        public const string SMPSCHEMAPATH = "sample_info.xsd";
        public const string ACQMETHOD = "Acq Method";
        public const string DAMETHOD = "DA Method";
        public const string ACQUIREDTIME = @"//AcquiredTime";
        public const string ACQSTATUS = @"//AcqStatus";
        public const string LOCKEDMODE = @"//LockedMode";
        public const string RUNEND = "2";
        #endregion
    }
}
