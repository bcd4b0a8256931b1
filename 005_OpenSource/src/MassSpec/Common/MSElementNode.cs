using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This is one name and value pair. Both are set only by the two-argument constructor and stay
    /// null otherwise.
    /// </summary>
    class CMSElementNode
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public CMSElementNode()
        {

        }

        /// <summary>
        /// Arguments constructor.
        /// </summary>
        /// <param name="strNewElemntName">Element LHS Data.</param>
        /// <param name="strNewElementValue">Element RHS Data.</param>
        public CMSElementNode(string strNewElemntName , string strNewElementValue)
        {
            m_strMSElementName  =   strNewElemntName;
            m_strMSElementValue =   strNewElementValue;
        }

        #region Methods

        #region Setters
        #endregion Setters

        #region Getters
        /// <summary>
        /// Accessor for Element LHS data.
        /// </summary>
        public string Name
        {
            get
            {
                return m_strMSElementName;
            }
        }

        /// <summary>
        /// Accessor for Element RHS data.
        /// </summary>
        public string Value
        {
            get
            {
                return m_strMSElementValue;
            }
        }
        #endregion Getters

        #endregion Methods
        #region Properties


        #endregion Properties

        #region MyRegion

        /// <summary>
        /// Namme of the COmplexTypeName element value.
        /// </summary>
        private string m_strMSElementName;

        /// <summary>
        /// Value for the Key Element name.
        /// </summary>
        private string m_strMSElementValue;

        #endregion MyRegion
    }


    /// <summary>
    /// This holds one key and the name and value pairs parsed from "name=value" text, in insertion
    /// order.
    /// </summary>
    class CMSElemntKeyAndNodes
    {        


        #region Constructors

        public CMSElemntKeyAndNodes()
        { }

        public CMSElemntKeyAndNodes(string strNewElemntKey)
        {
            m_strMSElementKey   = strNewElemntKey;
            // Only this constructor creates the node list. After the parameterless one,
            // AddElementNode and GetNodeValue throw.
            m_strElemntNode     = new List<CMSElementNode>();
        }
        #endregion Constructors


        #region Methods
        /// <summary>
        /// Accessor for the Key Value of the List.
        /// </summary>
        public string Key
        {
            get
            {
                return m_strMSElementKey;
            }
        }
        /// <summary>
        /// Adds a particular Schema Node as a Sub-Node.
        /// </summary>
        /// <param name="newNode"></param>
        public void AddElementNode(string newNode)
        {
            string strTemp   =   newNode;
            // The text must contain at least one '='. Without one, index 1 throws. With "a=b=c",
            // the name is "a", the value is "b", and the rest is dropped.
            string[] arrayOfSerachString=strTemp.Split('=');
            CMSElementNode MSSchemaNode = new CMSElementNode(arrayOfSerachString[0], arrayOfSerachString[1]);
            m_strElemntNode.Add(MSSchemaNode);
        }

        /// <summary>
        /// Returns the value of the required node name, searches the list of nodes under 
        /// the Complex name RHS element
        /// </summary>
        /// <param name="strName"> LHS String</param>
        /// <returns>RHS string for a LHS string.</returns>
        public string GetNodeValue(string strName)
        {
            string strNodeData = null;
            foreach (CMSElementNode enode in m_strElemntNode)
            {
                // This is an ordinal, case-sensitive match, and the first matching node wins.
                // Later duplicates are never returned, and when nothing matches the result is
                // null.
                if (strName == enode.Name)
                {
                    strNodeData = enode.Value;
                    break;
                }
            }
            return strNodeData;
        }


        #endregion Methods
        #region Properties


        #endregion Properties

        #region Variables
        List<CMSElementNode> m_strElemntNode;
        string m_strMSElementKey;
        #endregion Variables
    }
}
