// Stand-in for Agilent.ChemStation.Util.DopFacade, the ChemStation reader of .REG files (DOP registries)
// that 005's RegFileReader calls for acqres.reg, msacqinf.reg and lcdiag.reg. Only the members the
// callers use. The real .REG files are binary; this stand-in reads a .REG file in a simple XML form:
//
//   <Reg>
//     <Obj Type="OBJ_LC">                             one DOP object; Type is the object type
//       <Ndr Name="Title">PMP1, Pressure</Ndr>        a named value (attribute) of the object
//       <Tab Name="ModuleInfo">                       a table; each row holds one attribute per column,
//         <Row PartNumber="G1315B" serialNumber="DE1"/>  columns in attribute order
//       </Tab>
//       <Dat XLabel="min" YLabel="bar">               the object's data: one P per column, axis 0 = X,
//         <P X="0.0" Y="12.5"/>                       axis 1 = Y
//       </Dat>
//     </Obj>
//   </Reg>
//
// Objects, table rows and columns are counted from 1. Loading a .REG file that does not exist loads
// no objects.
namespace Agilent.ChemStation.Util.DopFacade
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// A DOP registry: a list of objects loaded from .REG files
    /// </summary>
    public class Reg
    {
        private string m_Name;
        private List<Obj> m_Objs = new List<Obj>();

        /// <summary>
        /// Creates an empty registry of the given name
        /// </summary>
        public Reg(string name)
        {
            m_Name = name;
        }

        /// <summary>
        /// Number of objects in the registry
        /// </summary>
        public int NumObjs
        {
            get { return m_Objs.Count; }
        }

        /// <summary>
        /// Loads the objects of a .REG file into the registry from position objix (1-based; values
        /// below 1 count as 1, values past the end append). A file that does not exist loads nothing.
        /// </summary>
        public void LoadObj(string pathName, int objix, int flags)
        {
            if (!File.Exists(pathName))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(pathName);
            int ix = Math.Min(Math.Max(objix, 1), m_Objs.Count + 1) - 1;
            foreach (XmlElement element in doc.DocumentElement.SelectNodes("Obj"))
            {
                if (ix < m_Objs.Count)
                {
                    m_Objs[ix] = new Obj(element);
                }
                else
                {
                    m_Objs.Add(new Obj(element));
                }
                ix++;
            }
        }

        /// <summary>
        /// Object at the 1-based index
        /// </summary>
        public Obj obj(int ix)
        {
            if (ix < 1 || ix > m_Objs.Count)
            {
                throw new ArgumentOutOfRangeException("ix", "No object " + ix + " in registry " + m_Name);
            }
            return m_Objs[ix - 1];
        }

        /// <summary>
        /// Takes the object at the 1-based index out of the registry
        /// </summary>
        public Obj ExtractObj(int ix)
        {
            Obj extracted = obj(ix);
            m_Objs.RemoveAt(ix - 1);
            return extracted;
        }
    }

    /// <summary>
    /// A DOP object: named values, tables and data
    /// </summary>
    public class Obj
    {
        private XmlElement m_Element;

        internal Obj(XmlElement element)
        {
            m_Element = element;
        }

        /// <summary>
        /// Object type, e.g. OBJ_LC
        /// </summary>
        public object Type
        {
            get { return m_Element.GetAttribute("Type"); }
        }

        /// <summary>
        /// Named value of the object
        /// </summary>
        public Ndr ndr(string name)
        {
            return new Ndr(Find("Ndr", name));
        }

        /// <summary>
        /// Table of the object
        /// </summary>
        public Tab tab(string name)
        {
            return new Tab(Find("Tab", name), name);
        }

        /// <summary>
        /// Data of the object
        /// </summary>
        public Dat Data
        {
            get { return new Dat(m_Element["Dat"]); }
        }

        private XmlElement Find(string kind, string name)
        {
            foreach (XmlElement element in m_Element.SelectNodes(kind))
            {
                if (element.GetAttribute("Name") == name)
                {
                    return element;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A named value of an object
    /// </summary>
    public class Ndr
    {
        private XmlElement m_Element;

        internal Ndr(XmlElement element)
        {
            m_Element = element;
        }

        /// <summary>
        /// Whether the object holds the value
        /// </summary>
        public bool Exists
        {
            get { return m_Element != null; }
        }

        /// <summary>
        /// The value as text
        /// </summary>
        public object Value
        {
            get { return m_Element == null ? null : m_Element.InnerText; }
        }
    }

    /// <summary>
    /// A table of an object
    /// </summary>
    public class Tab
    {
        private XmlElement m_Element;
        private string m_Name;

        internal Tab(XmlElement element, string name)
        {
            m_Element = element;
            m_Name = name;
        }

        /// <summary>
        /// Whether the object holds the table
        /// </summary>
        public bool Exists
        {
            get { return m_Element != null; }
        }

        /// <summary>
        /// Number of rows
        /// </summary>
        public int Rows
        {
            get { return m_Element.SelectNodes("Row").Count; }
        }

        /// <summary>
        /// Cell of a row (1-based) by column name
        /// </summary>
        public object this[int row, string column]
        {
            get
            {
                XmlAttribute cell = Row(row).Attributes[column];
                if (cell == null)
                {
                    throw new ArgumentException("No column " + column + " in table " + m_Name);
                }
                return cell.Value;
            }
        }

        /// <summary>
        /// Cell of a row (1-based) by 1-based column number
        /// </summary>
        public object this[int row, int column]
        {
            get
            {
                XmlAttributeCollection cells = Row(row).Attributes;
                if (column < 1 || column > cells.Count)
                {
                    throw new ArgumentOutOfRangeException("column", "No column " + column + " in table " + m_Name);
                }
                return cells[column - 1].Value;
            }
        }

        private XmlElement Row(int row)
        {
            XmlNodeList rows = m_Element.SelectNodes("Row");
            if (row < 1 || row > rows.Count)
            {
                throw new ArgumentOutOfRangeException("row", "No row " + row + " in table " + m_Name);
            }
            return (XmlElement)rows[row - 1];
        }
    }

    /// <summary>
    /// The X/Y data of an object
    /// </summary>
    public class Dat
    {
        private XmlElement m_Element;

        internal Dat(XmlElement element)
        {
            m_Element = element;
        }

        /// <summary>
        /// Number of data columns (points)
        /// </summary>
        public int Cols
        {
            get { return m_Element == null ? 0 : m_Element.SelectNodes("P").Count; }
        }

        /// <summary>
        /// Value of an axis (0 = X, 1 = Y) at a 1-based column
        /// </summary>
        public double this[int axis, int col]
        {
            get
            {
                XmlElement point = (XmlElement)m_Element.SelectNodes("P")[col - 1];
                return double.Parse(point.GetAttribute(axis == 0 ? "X" : "Y"), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Label of an axis (0 = X, 1 = Y); number is the axis, order its position
        /// </summary>
        public void GetAxisInfo(int axis, out string label, out int number, out int order)
        {
            label = m_Element == null ? string.Empty : m_Element.GetAttribute(axis == 0 ? "XLabel" : "YLabel");
            number = axis;
            order = axis;
        }
    }
}
