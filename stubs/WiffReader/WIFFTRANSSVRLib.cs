// Stand-in for the WIFF translation server WIFFTRANSSVRLib (compound document streams of a .wiff file),
// which cannot be had: only the members WiffReadWrapper calls to read the DAD of a sample (sample header,
// scan index, real-time data, method), answering from the DAD records of a stand-in .wiff file
// (see WiffStandInFile.cs). Sample numbers are 1-based.
using System;
using System.Collections.Generic;
using AGTPICWIFFREADLib;

namespace WIFFTRANSSVRLib
{
    public interface IWIFFTransServer
    {
        void OpenCompDocCLS(string fileName, uint mode, ref uint fileHandle);
        void CloseCompDocCLS(uint fileHandle);
    }

    public interface IWIFFTSvrDADSampleHeader
    {
        void OpenArrStrCLS_DADSampleHeader(uint fileHandle, ref int handle, int deviceId, int sampleNumber);
        void ReadArrStrCLS_DADSampleHeader(int handle, ref short signalStoreOption, ref int noOfScans, ref int pointsPerScan,
                                           ref int signalMask, ref float sampleBandWidth, ref float dadBandWidth,
                                           ref float refWavelength, ref float refBandWidth,
                                           ref float wavelength1, ref float wavelength2, ref float wavelength3,
                                           ref float wavelength4, ref float wavelength5, ref float scaling);
        void CloseArrStrCLS_DADSampleHeader(int handle);
    }

    public interface IWIFFTSvrDADIdx
    {
        void OpenArrStrCLS_DADIdx(uint fileHandle, ref int handle, int deviceId, int sampleNumber);
        void ReadArrStrCLS_DADIdx(int handle, ref float scanStartTime, ref float scanEndTime);
        void CloseArrStrCLS_DADIdx(int handle);
    }

    public interface IWIFFTSvrDADRealTimeData
    {
        void OpenArrStrCLS_DADRealTimeData(uint fileHandle, ref int handle, int deviceId, int sampleNumber);
        void ReadArrStrCLS_DADRealTimeData(int handle, ref float value);
        void CloseArrStrCLS_DADRealTimeData(int handle);
    }

    public interface IWIFFTSvrAgilent1100DTMethod
    {
        void OpenArrStrCLS_Agilent1100DTMethod(uint fileHandle, ref int handle, int deviceId, int sampleNumber);
        void ReadArrStrCLS_Agilent1100DTMethod(int handle, int noOfParams, ref int datumCount, ref string parameterValue,
                                               ref int timeOfMeasurement, ref int timeInWinToAdvance, ref int ordinal,
                                               ref int dataCount, ref float updateClockTimeUnit, ref float intensity,
                                               ref float extractionOffset, ref float slitOffset, ref short isExtractionField,
                                               ref short isExtracted, ref short extractionStage,
                                               ref int extractionScanModeAndPolarity, ref float signal, ref float signalBandWidth,
                                               ref int signalOrdinal, ref float reference, ref float referenceBandWidth);
        void CloseArrStrCLS_Agilent1100DTMethod(int handle);
    }

    /// <summary>
    /// Opens stand-in .wiff files and reads the DAD streams of their samples through cursors
    /// </summary>
    internal class WIFFTransServerClass : IWIFFTransServer, IWIFFTSvrDADSampleHeader, IWIFFTSvrDADIdx,
                                        IWIFFTSvrDADRealTimeData, IWIFFTSvrAgilent1100DTMethod
    {
        private class Cursor
        {
            public StandInDad Dad;
            public int Position;
        }

        private readonly Dictionary<uint, StandInFile> m_Files = new Dictionary<uint, StandInFile>();
        private readonly Dictionary<int, Cursor> m_Cursors = new Dictionary<int, Cursor>();
        private uint m_LastFileHandle;
        private int m_LastHandle;

        public void OpenCompDocCLS(string fileName, uint mode, ref uint fileHandle)
        {
            fileHandle = ++m_LastFileHandle;
            m_Files[fileHandle] = StandInFile.Load(fileName);
        }

        public void CloseCompDocCLS(uint fileHandle)
        {
            m_Files.Remove(fileHandle);
        }

        private void Open(uint fileHandle, ref int handle, int deviceId, int sampleNumber)
        {
            Cursor cursor = new Cursor();
            cursor.Dad = m_Files[fileHandle].Sample(sampleNumber - 1).Dad;
            if (cursor.Dad == null)
                throw new InvalidOperationException("The sample has no DAD");
            handle = ++m_LastHandle;
            m_Cursors[handle] = cursor;
        }

        private void Close(int handle)
        {
            m_Cursors.Remove(handle);
        }

        public void OpenArrStrCLS_DADSampleHeader(uint fileHandle, ref int handle, int deviceId, int sampleNumber)
        {
            Open(fileHandle, ref handle, deviceId, sampleNumber);
        }

        public void ReadArrStrCLS_DADSampleHeader(int handle, ref short signalStoreOption, ref int noOfScans, ref int pointsPerScan,
                                                  ref int signalMask, ref float sampleBandWidth, ref float dadBandWidth,
                                                  ref float refWavelength, ref float refBandWidth,
                                                  ref float wavelength1, ref float wavelength2, ref float wavelength3,
                                                  ref float wavelength4, ref float wavelength5, ref float scaling)
        {
            StandInDad dad = m_Cursors[handle].Dad;
            float[] wavelengths = new float[5];
            for (int i = 0; i < dad.Channels.Count && i < wavelengths.Length; i++)
                wavelengths[i] = dad.Channels[i][0];

            signalStoreOption = (short)(dad.Signal ? 1 : 0);
            noOfScans = dad.Scans.Count + 1; // the data server counts one scan more than it holds
            pointsPerScan = dad.Scans.Count > 0 ? dad.Scans[0].Length - 2 : 0;
            signalMask = dad.Signal ? (1 << Math.Min(dad.Channels.Count, 5)) - 1 : 0;
            sampleBandWidth = dad.Channels.Count > 0 ? dad.Channels[0][1] : 0;
            dadBandWidth = dad.StepWl;
            refWavelength = dad.Channels.Count > 0 ? dad.Channels[0][2] : 0;
            refBandWidth = dad.Channels.Count > 0 ? dad.Channels[0][3] : 0;
            wavelength1 = wavelengths[0];
            wavelength2 = wavelengths[1];
            wavelength3 = wavelengths[2];
            wavelength4 = wavelengths[3];
            wavelength5 = wavelengths[4];
            scaling = 1;
        }

        public void CloseArrStrCLS_DADSampleHeader(int handle)
        {
            Close(handle);
        }

        public void OpenArrStrCLS_DADIdx(uint fileHandle, ref int handle, int deviceId, int sampleNumber)
        {
            Open(fileHandle, ref handle, deviceId, sampleNumber);
        }

        public void ReadArrStrCLS_DADIdx(int handle, ref float scanStartTime, ref float scanEndTime)
        {
            Cursor cursor = m_Cursors[handle];
            float[] scan = cursor.Dad.Scans[cursor.Position++];
            scanStartTime = scan[0];
            scanEndTime = scan[1];
        }

        public void CloseArrStrCLS_DADIdx(int handle)
        {
            Close(handle);
        }

        public void OpenArrStrCLS_DADRealTimeData(uint fileHandle, ref int handle, int deviceId, int sampleNumber)
        {
            Open(fileHandle, ref handle, deviceId, sampleNumber);
        }

        // values are read one after the other, scan by scan
        public void ReadArrStrCLS_DADRealTimeData(int handle, ref float value)
        {
            Cursor cursor = m_Cursors[handle];
            int pointsPerScan = cursor.Dad.Scans[0].Length - 2;
            value = cursor.Dad.Scans[cursor.Position / pointsPerScan][2 + cursor.Position % pointsPerScan];
            cursor.Position++;
        }

        public void CloseArrStrCLS_DADRealTimeData(int handle)
        {
            Close(handle);
        }

        public void OpenArrStrCLS_Agilent1100DTMethod(uint fileHandle, ref int handle, int deviceId, int sampleNumber)
        {
            Open(fileHandle, ref handle, deviceId, sampleNumber);
        }

        // one parameter: the method header (number of signals); more: the next signal of the method
        public void ReadArrStrCLS_Agilent1100DTMethod(int handle, int noOfParams, ref int datumCount, ref string parameterValue,
                                                      ref int timeOfMeasurement, ref int timeInWinToAdvance, ref int ordinal,
                                                      ref int dataCount, ref float updateClockTimeUnit, ref float intensity,
                                                      ref float extractionOffset, ref float slitOffset, ref short isExtractionField,
                                                      ref short isExtracted, ref short extractionStage,
                                                      ref int extractionScanModeAndPolarity, ref float signal, ref float signalBandWidth,
                                                      ref int signalOrdinal, ref float reference, ref float referenceBandWidth)
        {
            Cursor cursor = m_Cursors[handle];
            datumCount = cursor.Dad.Channels.Count;
            if (noOfParams <= 1)
                return;
            float[] channel = cursor.Dad.Channels[cursor.Position];
            signalOrdinal = ++cursor.Position;
            signal = channel[0];
            signalBandWidth = channel[1];
            reference = channel[2];
            referenceBandWidth = channel[3];
        }

        public void CloseArrStrCLS_Agilent1100DTMethod(int handle)
        {
            Close(handle);
        }
    }
}
