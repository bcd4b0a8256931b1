using System;
using System.Drawing;
using System.Resources;

namespace Translator.Resources
{
    /// <summary>
    /// Images and icons of the Translator window
    /// </summary>
    internal class Resource
    {
        private static ResourceManager resourceMan;

        /// <summary>The resource manager of Translator.Resources.Resource</summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Translator.Resources.Resource", typeof(Resource).Assembly);
                return resourceMan;
            }
        }

        /// <summary>Image AddFile</summary>
        internal static Bitmap AddFile
        {
            get { return (Bitmap)ResourceManager.GetObject("AddFile"); }
        }

        /// <summary>Image COPY</summary>
        internal static Bitmap COPY
        {
            get { return (Bitmap)ResourceManager.GetObject("COPY"); }
        }

        /// <summary>Image ChemStationFile</summary>
        internal static Bitmap ChemStationFile
        {
            get { return (Bitmap)ResourceManager.GetObject("ChemStationFile"); }
        }

        /// <summary>Image ClearFindResults</summary>
        internal static Bitmap ClearFindResults
        {
            get { return (Bitmap)ResourceManager.GetObject("ClearFindResults"); }
        }

        /// <summary>Image CloseData</summary>
        internal static Bitmap CloseData
        {
            get { return (Bitmap)ResourceManager.GetObject("CloseData"); }
        }

        /// <summary>Image DELETE</summary>
        internal static Bitmap DELETE
        {
            get { return (Bitmap)ResourceManager.GetObject("DELETE"); }
        }

        /// <summary>Image MethodEditor</summary>
        internal static Bitmap MethodEditor
        {
            get { return (Bitmap)ResourceManager.GetObject("MethodEditor"); }
        }

        /// <summary>Image OPEN</summary>
        internal static Bitmap OPEN
        {
            get { return (Bitmap)ResourceManager.GetObject("OPEN"); }
        }

        /// <summary>Image RUN</summary>
        internal static Bitmap RUN
        {
            get { return (Bitmap)ResourceManager.GetObject("RUN"); }
        }

        /// <summary>Image Refresh</summary>
        internal static Bitmap Refresh
        {
            get { return (Bitmap)ResourceManager.GetObject("Refresh"); }
        }

        /// <summary>Image Restore</summary>
        internal static Bitmap Restore
        {
            get { return (Bitmap)ResourceManager.GetObject("Restore"); }
        }

        /// <summary>Image stop</summary>
        internal static Bitmap stop
        {
            get { return (Bitmap)ResourceManager.GetObject("stop"); }
        }

        /// <summary>Image wifffile</summary>
        internal static Bitmap wifffile
        {
            get { return (Bitmap)ResourceManager.GetObject("wifffile"); }
        }

        /// <summary>Icon TranslatorUI_Icon</summary>
        internal static Icon TranslatorUI_Icon
        {
            get { return (Icon)ResourceManager.GetObject("TranslatorUI_Icon"); }
        }

        /// <summary>Icon erroricon</summary>
        internal static Icon erroricon
        {
            get { return (Icon)ResourceManager.GetObject("erroricon"); }
        }

        /// <summary>Icon infoicon</summary>
        internal static Icon infoicon
        {
            get { return (Icon)ResourceManager.GetObject("infoicon"); }
        }

        /// <summary>Icon warningicon</summary>
        internal static Icon warningicon
        {
            get { return (Icon)ResourceManager.GetObject("warningicon"); }
        }
    }
}
