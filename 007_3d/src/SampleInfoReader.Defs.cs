/*
 * Declares the COM-visible reader contract: setting a schema path, and reading sample info for a
 * data file and processing mode into five out arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    [Guid("2BD537C4-E106-4cd7-92A8-63F8333B16C1"), ComVisible(true)]
    public interface ITallalorSampleInfoReader
    {
        void SetSchemaPath(String SchemaPath);
        void GetSampleInfo(String DataFilePath, String ProcessingMode, out String[] ArrSystemNames, out String[] ArrDisplayNames, out String[] ArrDataValues, out int[] ArrDataType, out String[] ArrUnits);
    }
}
