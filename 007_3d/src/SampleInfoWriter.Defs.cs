/*
 * Declares the COM-visible writer contract: one call that saves sample info for a data file and
 * processing mode from five arrays passed by ref.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    [Guid("C1EA2177-64AF-4f76-9645-F8C5AF338215"), ComVisible(true)]
    public interface ITallalorSampleInfoWriter
    {
        void SaveSampleInfo(string DataFilePath, string ProcessingMode, ref string[] ArrSystemNames, ref string[] ArrDisplayNames, ref string[] ArrDataValues, ref int[] ArrDataType, ref string[] ArrUnits);
    }
}
