/*
 * Exposes a COM-visible validator whose Validate method returns true for any path it is given,
 * without reading the argument.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("60D2113F-46ED-43e7-B7F8-CF0F1B1AF09E"),
    ProgId("BaseDataWriter.DataFileValidation")]
    public class DataFileValidation
        {
        public DataFileValidation()
            {
            }

        public bool Validate(String datafilepathname)
            {
            // This also holds for null, empty or nonexistent paths, so no call here ever fails.
            return true;
            }
        }
    }
