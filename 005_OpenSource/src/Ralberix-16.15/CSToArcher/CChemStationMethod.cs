/*
 * Reads a method text file of bracketed section headers and their lines, builds a
 * start-time-ordered list of time segments from each signal's numbered Ions or Scan sections, and
 * writes those segments into a copied qacqmethod.xml template. CChemStationMethod owns the parsed
 * sections. Its constructor sends each header line to AddElemntKey and every other line to
 * AddElementNode for the most recent header, and all later lookups go through GetNodeValue.
 * CSTimeSegment holds one start time plus a flag for each of up to four signals.
 * CSMethodMassHunter.DoCopyMSMethodToArcher copies five files from the working bin folder and
 * computes the segment list. For each segment and each active signal it then finds the matching
 * method section, appends XML elements for it, and saves the file in place.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.IO;
   using System.Text.RegularExpressions;
   using System.Xml;
   using System.Diagnostics;
   using System.Globalization;

   // ================================
   // CChemStationMethod
   // ================================
   class CChemStationMethod
   {
       //***************************//
       //    Function definitions   //
       //***************************//
       public CChemStationMethod()
       {
       }

       // Read the content of the MS Method and store in the method array
       public CChemStationMethod(string strMSDChemSourceMethod)
       {
         // The reader is opened and the section list is allocated in one guarded block, and any
         // failure there is traced and rethrown, so a constructed object always has a non-null
         // m_MSElemntKey.
         StreamReader sr = null;

         try
         {
            sr = new StreamReader(strMSDChemSourceMethod);
            m_MSElemntKey = new List<CMSElemntKeyAndNodes>();
         }
         catch (Exception e)
         {
            Trace.WriteLine("Error in reading the MS Method. Message: " + e.Message);
            if (sr != null)
            {
               sr.Close();
            }
            throw;
         }

         // The whole file is read at once and split only on CR LF pairs, so a file with bare LF
         // endings comes through as a single line.
         string[] strLines = System.Text.RegularExpressions.Regex.Split(sr.ReadToEnd(), "\r\n");

         // strKey carries the last header seen; lines that come before the first header are passed
         // to AddElementNode with a null key.
         string strKey = null;
         foreach (string strLine in strLines)
         {
            // Empty lines are skipped, including the empty piece left after a final CR LF.
            if (strLine.Length > 0)
            {
               // A line is a header only when its first character is '['. The whole line, brackets
               // included, becomes the key, which is why lookups pass keys such as "[General]".
               if (strLine[0] == '[')
               {
                  try
                  {
                     
                     strKey = strLine;
                     AddElemntKey(strLine);
                  }
                  catch (Exception e)
                  {
                     Trace.WriteLine("Error in reading key. Message: " + e.Message);
                     throw;
                  }
               }
               else
               {
                  try
                  {
                     // Each non-header line goes to the section named by the most recent header.
                     AddElementNode(strKey, strLine);
                  }
                  catch (Exception e)
                  {
                     Trace.WriteLine("Error in reading node value. Message: " + e.Message);
                     throw;
                  }
               }
            }
         }
         sr.Close();
       }

       // Add an Element key 
       public void AddElemntKey(string strNewElemntKey)
       {
          // Appends without checking for an existing entry with the same key. AddElementNode and
          // GetNodeValue stop at the first match, so lines under a repeated header join the first
          // section of that name and the later entry receives nothing.
          try
          {
             CMSElemntKeyAndNodes newEntry = new CMSElemntKeyAndNodes(strNewElemntKey);
             m_MSElemntKey.Add(newEntry);
          }
          catch(Exception e)
          {
             Trace.WriteLine("Error in Add Elment Key. Message: " + e.Message);
             throw;
          }
       }

       // Add corresponding node name to each Element key
       public void AddElementNode(string strKey, string strElementNode)
     {
       // Linear search by exact, case-sensitive string comparison. If no section has the key, the
       // line is dropped without any error.
       try
       {
          string strMSEleKey;
          foreach (CMSElemntKeyAndNodes CStoMSAssign in m_MSElemntKey)
          {
             strMSEleKey = CStoMSAssign.Key;
             if(strKey==strMSEleKey)
             {
               CStoMSAssign.AddElementNode(strElementNode);
               break;
             }
          }
       }
       catch (Exception e)
       {
          Trace.WriteLine("Error in Add Elment Node. Message: " + e.Message);
          throw;
       }
     }

       // Get the node value from a Element key
       public string GetNodeValue(string strKey, string strName)
       {
          // Returns null when no section matches; otherwise it returns whatever the section's own
          // GetNodeValue gives for the name. Callers treat a null Row OnOff as the end of a
          // numbered series of sections.
          string strValue = null;
          string strMSEleKey;
          foreach (CMSElemntKeyAndNodes CStoMSAssign in m_MSElemntKey)
          {
             strMSEleKey = CStoMSAssign.Key;
             if (strKey == strMSEleKey)
             {
                strValue = CStoMSAssign.GetNodeValue(strName);
                break;
             }
          }
          return strValue;
       }

       // Get the node value from a Element key
       public string GetNodeValue(string strKey, string strName, int nIndex)
       {
          // Numbered names leave the first entry without a suffix. Index 3 turns "Signal Active"
          // into "Signal Active 3", while index 1, 0 or a negative value uses the bare "Signal
          // Active".
          if (nIndex > 1)
          {
             strName = strName + " " + nIndex;
          }
          return GetNodeValue(strKey, strName);
       }

       // Collect the time segments of all active signals, sorted by start time
       public List<CSTimeSegment> CalulateNumberOfTimeSegments2()
       {
          // The result is ordered by ascending start time and has one entry per distinct start
          // time; each entry flags every signal that has an enabled row starting at that time.
          List<CSTimeSegment> timeSegments = new List<CSTimeSegment>();
          // Signals are numbered 1 to 4, matching the four flags in CSTimeSegment; a signal counts
          // only when its Signal Active value is exactly "1".
          for (int nSignal = 1; nSignal <= 4; nSignal++)
          {
             if (GetNodeValue("[General]", "Signal Active", nSignal) != "1")
             {
                continue;
             }

             // Sections are probed with nCount = 1, 2, … and the loop ends only when a section has
             // no Row OnOff value, so a gap in the numbering ends the scan for that signal.
             for (int nCount = 1; ; nCount++)
             {
                // Acq Mode "1" selects sections named Ions; any other value, including a missing
                // one, selects Scan. Signal 1 omits the signal number: nCount 2 gives "[Ions 2]"
                // for signal 1 in SIM mode but "[Scan 3 2]" for signal 3 in scan mode.
                string strPrefix = (GetNodeValue("[General]", "Acq Mode", nSignal) == "1") ? "[Ions " : "[Scan ";
                string strElementKey = (nSignal == 1)
                   ? strPrefix + nCount + "]"
                   : strPrefix + nSignal + " " + nCount + "]";

                string strRow = GetNodeValue(strElementKey, "Row OnOff");
                if (strRow == null)
                {
                   break;
                }
                // Rows that are switched off are skipped but do not stop the scan, so later rows
                // of the same signal are still read.
                if (strRow != "1")
                {
                   continue;
                }

                CSTimeSegment newSegment = new CSTimeSegment(Convert.ToDouble(GetNodeValue(strElementKey, "Start Time"), CultureInfo.InvariantCulture), nSignal);

                // Insertion keeps the list sorted: nSlot counts the entries with a smaller start
                // time. Example: the list holds 0 and 5.5. A signal 2 row at 3.0 stops at 5.5 with
                // nSlot 1 and is inserted there, while a row at 5.5 only sets signal 2 on the
                // existing 5.5 entry. Start times are compared with exact double equality.
                int nSlot = 0;
                bool bExists = false;
                bool bInsert = false;
                foreach (CSTimeSegment segment in timeSegments)
                {
                   if (segment.StartTime == newSegment.StartTime)
                   {
                      // Same start time: mark this signal active in the existing segment
                      segment.CSActiveSignalSet(nSignal);
                      bExists = true;
                      break;
                   }
                   if (segment.StartTime > newSegment.StartTime)
                   {
                      bInsert = true;
                      break;
                   }
                   nSlot++;
                }

                if (bInsert)
                {
                   timeSegments.Insert(nSlot, newSegment);
                }
                else if (!bExists)
                {
                   // Reached when the list is empty or every existing start time is smaller.
                   timeSegments.Add(newSegment);
                }
             }
          }
          return timeSegments;
       }

       // Number of lines in the File
       public int Length 
       { 
          get 
          { 
           return m_strChemStationMethod.Length; 
          }
       }

      //***************************//
      //    Variable definitions   //
      //***************************//
      // A string matrix stored the content of chemstation MS method
      string[] m_strChemStationMethod;

      // A vector stored all of the element Keys and it's node values
      List<CMSElemntKeyAndNodes> m_MSElemntKey;

   };

   // ================================
   // CSTimeSegment
   // ================================
   class CSTimeSegment
   {
      public CSTimeSegment()
      {
      }

      /// <summary>
      /// activeSignal must be 1 to 4; any other value throws IndexOutOfRangeException from the
      /// array, not the ArgumentException the accessors use. Only this constructor creates the flag
      /// array, so the flag accessors cannot be used on an object built with the parameterless
      /// constructor.
      /// </summary>
      public CSTimeSegment(double startTime, int activeSignal)
      {
         m_dStartTime = startTime;
         m_bActiveSignal = new bool[4];
         m_bActiveSignal[activeSignal-1] = true;
      }

      public double StartTime
      {
         get
         {
            return m_dStartTime;
         }
      }

      /// <summary>
      /// Rejects indexes outside 1 to 4 with ArgumentException, then maps the 1-based signal number
      /// onto the 0-based flag array.
      /// </summary>
      public bool CSActiveSignalGet(int activeSignal)
      {
         if ((activeSignal<1)||(activeSignal>4))
         { 
            throw new ArgumentException("Invalid MS Signal index: " + activeSignal);
         }

         if (!m_bActiveSignal[activeSignal-1])
         { 
            return false;
         }
         return true;
       }

      /// <summary>
      /// Setting is one-way and no member clears a flag, so a segment's set of signals only grows
      /// as rows with the same start time are merged into it.
      /// </summary>
      public void CSActiveSignalSet(int activeSignal)
      {
         if ((activeSignal < 1) || (activeSignal > 4))
         {
            throw new ArgumentException("Invalid MS Signal index: " + activeSignal);
         }
         m_bActiveSignal[activeSignal - 1] = true;
      }

      // Start time of the MS time segment
      double m_dStartTime;
      // A vector stored a set of activeSignal
      bool[] m_bActiveSignal;
   };

   //=============================
   // class CSMethodMassHunter
   //=============================
   class CSMethodMassHunter
   {
      // **************************//
      //    Function definitions    //
      // **************************//

      // Constructor
      public CSMethodMassHunter()
      {
      }

      // Calulate the number of time segments
      private List<double> CalulateNumberOfTimeSegments(CChemStationMethod chemStationMethod)
      {
          // Does the same section walk as CalulateNumberOfTimeSegments2 but keeps only the
          // distinct start times as doubles, sorted ascending, with no signal flags.
          List<double> startTimeList = new List<double>();   //Double is better than string. No sorting problem.
          for (int nSignal = 1; nSignal <= 4; nSignal++)
          {
              string strActive = null;

              strActive = chemStationMethod.GetNodeValue("[General]", "Signal Active", nSignal);

              if (strActive == "1")
              {
                  int nCount = 1;
                  while (true)
                  {
                      string strStartTime = null;
                      string strRow = null;
                      string strActiveScan = null;
                      string strElementKey = null;

                      strActiveScan = chemStationMethod.GetNodeValue("[General]", "Acq Mode", nSignal);
                      if (strActiveScan == "1")
                      {
                          if (nSignal == 1)
                          {
                              strElementKey = "[Ions " + nCount + "]";
                          }
                          else
                          {
                              strElementKey = "[Ions " + nSignal + " " + nCount + "]";
                          }
                      }
                      else
                      {
                          if (nSignal == 1)
                          {
                              strElementKey = "[Scan " + nCount + "]";
                          }
                          else
                          {
                              strElementKey = "[Scan " + nSignal + " " + nCount + "]";
                          }
                      }

                      strRow = chemStationMethod.GetNodeValue(strElementKey, "Row OnOff");
                      // A missing Row OnOff ends this signal's series; any value other than "1"
                      // falls through to nCount++, so the next section is still tried.
                      if (strRow == null)
                      {
                          break;
                      }
                      else if (strRow == "1")
                      {
                          strStartTime = chemStationMethod.GetNodeValue(strElementKey, "Start Time");

                          double dStartTime = Convert.ToDouble(strStartTime, CultureInfo.InvariantCulture);

                          // nFound 0 means no equal or larger start time exists and the value is
                          // appended; 1 means it is already present and is not added again; 2
                          // means it is inserted at nSlot, before the first larger value.
                          int nFound = 0;
                          int nSlot = 0;
                          foreach (double startVal in startTimeList)
                          {
                              double dStart = (double)startVal;
                              if (dStart == dStartTime)
                              {
                                  nFound = 1;
                                  break;
                              }
                              else if (dStart > dStartTime)
                              {
                                  nFound = 2;
                                  break;
                              }
                              nSlot++;
                          }

                          if (nFound == 0)
                          {
                              startTimeList.Add(dStartTime);
                          }
                          else if (nFound == 2)
                          {
                              startTimeList.Insert(nSlot, dStartTime);
                          }
                      }
                      nCount++;
                  }
              }
          }
          return startTimeList;

      }

      // ***************************/
      //  Calculate the number of time segments 
      //  The TimeSegment in Method should be correspond to the TimeSegment in DataFile
      // ***************************/
      public List<CSTimeSegment> CalulateNumberOfTimeSegments2(CChemStationMethod chemStationMethod)
      {
         // Produces the same list as CChemStationMethod.CalulateNumberOfTimeSegments2: one
         // CSTimeSegment per distinct enabled start time across the active signals, ascending,
         // each flagging the signals that start a row there. DoCopyMSMethodToArcher relies on this
         // order when it numbers the segments and maps them back to section numbers.
         List<CSTimeSegment> startTimeList = new List<CSTimeSegment>();
         for (int nSignal = 1; nSignal <= 4; nSignal++)
         {
            string strActive = null;

            strActive = chemStationMethod.GetNodeValue("[General]", "Signal Active", nSignal);

            if (strActive == "1")
            {
               int nCount = 1;
               // Like the loop above, this ends only when a section has no Row OnOff value.
               while(true)
               {
                  string strStartTime = null;
                  string strRow = null;
                  string strActiveScan = null;
                  string strElementKey = null;

                  strActiveScan = chemStationMethod.GetNodeValue("[General]", "Acq Mode", nSignal); 
                  if (strActiveScan == "1")
                  {
                     if (nSignal == 1)
                     {
                        strElementKey = "[Ions " + nCount + "]";
                     }
                     else
                     {
                        strElementKey = "[Ions " + nSignal + " " + nCount + "]";
                     }
                  }
                  else
                  {
                      if (nSignal==1)
                     {
                        strElementKey = "[Scan " + nCount + "]";
                     }
                      else
                      {
                        strElementKey = "[Scan " + nSignal + " " + nCount + "]";
                      }
                  }

                  strRow = chemStationMethod.GetNodeValue(strElementKey, "Row OnOff");
                  if (strRow == null)
                  {
                     break;
                  }
                  else if (strRow == "1")
                  {
                     strStartTime = chemStationMethod.GetNodeValue(strElementKey, "Start Time"); 

                     CSTimeSegment ActiveTimeSegment = new CSTimeSegment(Convert.ToDouble(strStartTime, CultureInfo.InvariantCulture), nSignal);

                     // nFound 0 appends, 1 merges the signal flag into the existing entry, and 2
                     // inserts before the first later start time, so the list stays sorted.
                     int nFound = 0;
                     int nSlot = 0;
                     foreach(CSTimeSegment ActivesignalGroup in startTimeList)
                     {
                        if (ActivesignalGroup.StartTime == ActiveTimeSegment.StartTime)
                        {
                           nFound = 1;
                           // Set the same active signal to true
                           ActivesignalGroup.CSActiveSignalSet(nSignal);
                           break;
                        }
                        else if (ActivesignalGroup.StartTime > ActiveTimeSegment.StartTime)
                        {
                           nFound = 2;
                           break;
                        }
                        nSlot++;
                  }

                     // Build an Activegroup at the new found position
                     if (nFound == 0)
                     {
                         startTimeList.Add(ActiveTimeSegment);
                     }
                     else if(nFound == 2)
                     {
                        startTimeList.Insert(nSlot, ActiveTimeSegment);
                     }
                  }
                  nCount++;
               }
            }
         }
         return startTimeList;
      }


      // Get SIM information from a particular time segment
      private string GetSIMTimeSegment2(List<CSTimeSegment> startTimeList, CChemStationMethod ChemStationMethod, int nSignal, double currentTimeSegment)
      {
         // Walks this signal's Ions sections in section order and returns the Start Time text of
         // the last section starting at or before currentTimeSegment. A time segment created by
         // another signal therefore resolves to the section this signal is still running. Example:
         // sections start at 0, 4 and 9 and currentTimeSegment is 6; 0 and 4 are kept in turn, 9
         // is larger, so "4" is returned. Row OnOff is not read here, and the sections are taken
         // to be in ascending start order, because the first larger value ends the search.
         string strRetStartTimeValue = null;
         double dStartTimeValueInMethodMinutes = -1;
         string nodeValue = null;
         int nCount = 1;
         string strPreviousNodeValue = null;

         // At most startTimeList.Count sections are read; when that bound is reached without
         // finding a larger start time, the last value read is returned.
         for (int i = 1; i <= startTimeList.Count; i++)
         {
            // Need to look for the next non-empty segment because the datafile time segment can be
            // larger than the method time segment.
            if (nSignal == 1)
            {
               nodeValue = "[Ions " + Convert.ToString(nCount) + "]";
            }
            else
            {
               nodeValue = "[Ions " + Convert.ToString(nSignal) + " " + Convert.ToString(nCount) + "]";
            }

            strRetStartTimeValue = ChemStationMethod.GetNodeValue(nodeValue, "Start Time");
            // A missing section returns the previous start. If the first section is missing, or
            // already starts after currentTimeSegment, the result is null, which the caller
            // converts to 0.
            if (strRetStartTimeValue != null)
            {
                dStartTimeValueInMethodMinutes = Convert.ToDouble(strRetStartTimeValue, CultureInfo.InvariantCulture);
                if (dStartTimeValueInMethodMinutes > currentTimeSegment)
                {
                    return strPreviousNodeValue;
                }
                strPreviousNodeValue = strRetStartTimeValue;
                nCount++;
            }
            else
            {
                return strPreviousNodeValue;
            }

            // An exact match ends the loop, and that section's start text is returned.
            if (dStartTimeValueInMethodMinutes == currentTimeSegment)
            {
               break;
            }
         }
         return strRetStartTimeValue;
      }

      // Get Scan information from a particular time segment
      private string GetScanTimeSegment2(List<CSTimeSegment> startTimeList, CChemStationMethod ChemStationMethod, int nSignal, double currentTimeSegment)
      {
          // Does the same search as GetSIMTimeSegment2 over the signal's Scan sections, with the
          // same results for an exact match, a larger start time and a missing section.
          string strRetStartTimeValue = null;
          double dStartTimeValueInMethodMinutes = -1;
          string nodeValue = null;
          int nCount = 1;
          string strPreviousNodeValue = null;

          for (int i = 1; i <= startTimeList.Count; i++)
          {
              // Need to look for the next non-empty segment because the datafile time segment can be
              // larger than the method time segment.
              if (nSignal == 1)
              {
                  nodeValue = "[Scan " + Convert.ToString(nCount) + "]";
              }
              else
              {
                  nodeValue = "[Scan " + Convert.ToString(nSignal) + " " + Convert.ToString(nCount) + "]";
              }
              strRetStartTimeValue = ChemStationMethod.GetNodeValue(nodeValue, "Start Time");
              if (strRetStartTimeValue != null)
              {
                  dStartTimeValueInMethodMinutes = Convert.ToDouble(strRetStartTimeValue, CultureInfo.InvariantCulture);
                  if (dStartTimeValueInMethodMinutes > currentTimeSegment)
                  {
                      return strPreviousNodeValue;
                  }
                  strPreviousNodeValue = strRetStartTimeValue;
                  nCount++;
              }
              else
              {
                  return strPreviousNodeValue;
              }

              if (dStartTimeValueInMethodMinutes == currentTimeSegment)
              {
                  break;
              }
          }
          return strRetStartTimeValue;
      }
     public void DoCopyMSMethodToArcher(string strMSDChemSourceDotD, string strMethodDirectory, string strWorkingDir, CChemStationMethod chemStationMethod)
     {
        // *************************************
        // Copy all Required XML files from the working bin directory to MS Method Directory
        // *************************************
        string strSourceFilePathName = Path.Combine(strWorkingDir, "bin", "msquad.xsd");
        string strDestFilePathName = Path.Combine(strMethodDirectory, "msquad.xsd");
        
        try
        {
           // Each required file is copied from the bin folder under strWorkingDir into
           // strMethodDirectory, overwriting any existing copy. A failed copy is traced and
           // rethrown, so the files after it are not copied.
           File.Copy(strSourceFilePathName, strDestFilePathName, true);
        }
        catch (Exception e)
        {
           Trace.WriteLine("Error in coping MS data. Message: " + e.Message);
           throw;
        }

        strSourceFilePathName = Path.Combine(strWorkingDir, "bin", "qacqmethod.xsd");
        strDestFilePathName = Path.Combine(strMethodDirectory, "qacqmethod.xsd");
        
        try
        {
           File.Copy(strSourceFilePathName, strDestFilePathName, true);
        }
        catch (Exception e)
        {
           Trace.WriteLine("Error in coping MS data. Message: " + e.Message);
           throw;
        }

        strSourceFilePathName = Path.Combine(strWorkingDir, "bin", "msgeneral.xsd");
        strDestFilePathName = Path.Combine(strMethodDirectory, "msgeneral.xsd");
        
        try
        {
           File.Copy(strSourceFilePathName, strDestFilePathName, true);
        }
        catch (Exception e)
        {
           Trace.WriteLine("Error in coping MS data. Message: " + e.Message);
           throw;
        }

        strSourceFilePathName = Path.Combine(strWorkingDir, "bin", "qacqmeth.xsd");
        strDestFilePathName = Path.Combine(strMethodDirectory, "qacqmeth.xsd");
        
        try
        {
           File.Copy(strSourceFilePathName, strDestFilePathName, true);
        }
        catch (Exception e)
        {
           Trace.WriteLine("Error in coping MS data. Message: " + e.Message);
           throw;
        }

        // strDestFilePathName is reused for every copy, so this last copy leaves it naming the
        // qacqmethod.xml that is loaded, filled and saved below.
        strSourceFilePathName = Path.Combine(strWorkingDir, "bin", "qacqmethod.xml");
        strDestFilePathName = Path.Combine(strMethodDirectory, "qacqmethod.xml");
        
        try
        {
           File.Copy(strSourceFilePathName, strDestFilePathName, true);
        }
        catch (Exception e)
        {
           Trace.WriteLine("Error in coping MS data. Message: " + e.Message);
           throw;
        }

        XmlDocument doc = new XmlDocument();
        doc.Load(strDestFilePathName);

        XmlNode docRoot = doc.DocumentElement;

        // The template's root must have a timeSegments child. Otherwise SelectSingleNode returns
        // null and the first AppendChild below throws NullReferenceException.
        XmlNode timeSegmentsNode = docRoot.SelectSingleNode("timeSegments");
        // The segment list is computed once and used both to emit one timeSegment per entry and to
        // map each entry back to section numbers.
        List<CSTimeSegment> startTimeList = CalulateNumberOfTimeSegments2(chemStationMethod);
        // bMSFlag is set whenever a scan element is written and is never cleared. Once one segment
        // has data, every later timeSegment is also written with isDataSaved true.
        bool bMSFlag = false;

        int iIndex = 0;
        foreach (CSTimeSegment ActiveSignalSet in startTimeList)
        {
            XmlNode timeSegmentNode = doc.CreateElement("timeSegment");
            timeSegmentsNode.AppendChild(timeSegmentNode);

            XmlNode indexNode = doc.CreateElement("index");
            // index is 1-based and follows the sorted order. startTime is formatted with the
            // invariant culture, so the decimal separator is a period.
            indexNode.InnerText = String.Format("{0}", ++iIndex);
            timeSegmentNode.AppendChild(indexNode);

            XmlNode startTimeNode = doc.CreateElement("startTime");
            startTimeNode.InnerText = String.Format(CultureInfo.InvariantCulture, "{0}", ActiveSignalSet.StartTime);
            timeSegmentNode.AppendChild(startTimeNode);

            XmlNode scanSegmentsNode = doc.CreateElement("scanSegments");
            timeSegmentNode.AppendChild(scanSegmentsNode);

            // Every signal whose Signal Active is "1" gets a scanSegment in every time segment,
            // even one whose flags do not include it. Its index is the signal number 1 to 4, not a
            // running count.
            for (int ActiveSignalIndex = 1; ActiveSignalIndex <= 4; ActiveSignalIndex++)
            {

                string strActive = null;
                string strActiveScan = null;

                strActive = chemStationMethod.GetNodeValue("[General]", "Signal Active", ActiveSignalIndex);
                strActiveScan = chemStationMethod.GetNodeValue("[General]", "Acq Mode", ActiveSignalIndex);

                if (strActive == "1")
                {
                    XmlNode scanSegmentNode = doc.CreateElement("scanSegment");
                    scanSegmentsNode.AppendChild(scanSegmentNode);

                    indexNode = doc.CreateElement("index");
                    indexNode.InnerText = String.Format("{0}", ActiveSignalIndex);
                    scanSegmentNode.AppendChild(indexNode);

                    string strPolarity = null;
                    strPolarity = chemStationMethod.GetNodeValue("[General]", "Polarity", ActiveSignalIndex);
                    XmlNode ionPolarityNode = doc.CreateElement("ionPolarity");
                    // Only "0" gives Positive; any other value, including a missing one, gives
                    // Negative.
                    ionPolarityNode.InnerText = (strPolarity == "0") ? "Positive" : "Negative";
                    scanSegmentNode.AppendChild(ionPolarityNode);

                    XmlNode scanTypeNode = doc.CreateElement("scanType");
                    scanTypeNode.InnerText = (strActiveScan == "1") ? "MS2SIM" : "MS2Scan";
                    scanSegmentNode.AppendChild(scanTypeNode);

                    if (strActiveScan == "1")
                    {
                        int nCurrentSegment = 0;
                        // Maps this time segment to the signal's own section. GetSIMTimeSegment2
                        // gives the start of the Ions section in force at this time. The loop
                        // below counts the segments flagged for this signal up to that start,
                        // which gives the section number. Example: signal 1 has sections at 0 and
                        // 4, and signal 2 adds a segment at 2. For the segment at 2 the search
                        // returns 0, the count stops at 1, and "[Ions 1]" is used. If no flagged
                        // start matches, the count reaches the total number of flagged segments.
                        double dCurrentSegment = Convert.ToDouble(GetSIMTimeSegment2(startTimeList, chemStationMethod, ActiveSignalIndex, ActiveSignalSet.StartTime), CultureInfo.InvariantCulture);
                        foreach (CSTimeSegment ActiveSignalSet3 in startTimeList)
                        {
                            bool bOption = ActiveSignalSet3.CSActiveSignalGet(ActiveSignalIndex);
                            if (bOption == true)
                            {
                                ++nCurrentSegment;
                                if (ActiveSignalSet3.StartTime == dCurrentSegment)
                                {
                                    break;
                                }
                            }
                        }

                        string strElementKey = null;
                        // The section name uses that ordinal: signal 1 gives "[Ions n]", and
                        // signals 2 to 4 give "[Ions s n]".
                        if (ActiveSignalIndex == 1)
                        {
                            strElementKey = "[Ions " + Convert.ToString(nCurrentSegment) + "]";
                        }
                        else
                        {
                            strElementKey = "[Ions " + Convert.ToString(ActiveSignalIndex) + " " + Convert.ToString(nCurrentSegment) + "]";
                        }

                        // Check wheather this signal is active in this time segment
                        string strRow = null;
                        // The section is used only when its Row OnOff is exactly "1"; otherwise
                        // the scanSegment keeps just index, polarity and scan type.
                        strRow = chemStationMethod.GetNodeValue(strElementKey, "Row OnOff");
                        if (strRow != null)
                        {
                            if (strRow == "1")
                            {
                                int nCountMS2Scanelement = 0;
                                // A missing Number of Ions converts to 0 and leaves an empty
                                // scanElements element. Ions are numbered from 1, and unlike the
                                // three-argument GetNodeValue the suffix is added even for 1, e.g.
                                // ion 2 reads "Compound Name 2", "ISTD Ion 2" and "Ion 2".
                                int nNumberOfIons = Convert.ToInt32(chemStationMethod.GetNodeValue(strElementKey, "Number of Ions"));
                                XmlNode scanElementsNode = doc.CreateElement("scanElements");
                                scanSegmentNode.AppendChild(scanElementsNode);

                                for (int listIndex = 1; listIndex <= nNumberOfIons; listIndex++)
                                {
                                    XmlNode scanElementNode = doc.CreateElement("scanElement");
                                    scanElementsNode.AppendChild(scanElementNode);

                                    ++nCountMS2Scanelement;
                                    indexNode = doc.CreateElement("index");
                                    indexNode.InnerText = Convert.ToString(nCountMS2Scanelement);
                                    scanElementNode.AppendChild(indexNode);

                                    string strNodeName = null;
                                    string strNodeValue = null;

                                    strNodeName = "Compound Name " + Convert.ToString(listIndex);
                                    strNodeValue = chemStationMethod.GetNodeValue(strElementKey, strNodeName);
                                    XmlNode compoundNameNode = doc.CreateElement("compoundName");
                                    compoundNameNode.InnerText = strNodeValue;
                                    scanElementNode.AppendChild(compoundNameNode);

                                    strNodeName = "ISTD Ion " + Convert.ToString(listIndex);
                                    // An ISTD Ion value of 0, or a missing one (Convert.ToInt32 of
                                    // null is 0), writes false; any other integer writes true, and
                                    // non-numeric text throws FormatException.
                                    strNodeValue = (Convert.ToInt32(chemStationMethod.GetNodeValue(strElementKey, strNodeName)) == 0) ? "false" : "true";
                                    XmlNode isISTDNode = doc.CreateElement("isISTD");
                                    isISTDNode.InnerText = strNodeValue;
                                    scanElementNode.AppendChild(isISTDNode);


                                    strNodeName = "Ion " + Convert.ToString(listIndex);
                                    strNodeValue = chemStationMethod.GetNodeValue(strElementKey, strNodeName);
                                    // Only the text before the first comma is written as ms2LowMz,
                                    // e.g. "152.1,0.1" gives "152.1". A missing Ion entry makes
                                    // Split throw NullReferenceException.
                                    string[] parts = strNodeValue.Split(',');
                                    XmlNode ms2LowMzNode = doc.CreateElement("ms2LowMz");
                                    ms2LowMzNode.InnerText = parts[0];
                                    scanElementNode.AppendChild(ms2LowMzNode);

                                    bMSFlag = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        int nCurrentSegment = 0;
                        // Uses the same section mapping as the SIM branch, with
                        // GetScanTimeSegment2 and Scan section numbers.
                        double dCurrentSegment = Convert.ToDouble(GetScanTimeSegment2(startTimeList, chemStationMethod, ActiveSignalIndex, ActiveSignalSet.StartTime), CultureInfo.InvariantCulture);
                        foreach (CSTimeSegment ActiveSignalSet3 in startTimeList)
                        {
                            bool bOption = ActiveSignalSet3.CSActiveSignalGet(ActiveSignalIndex);
                            if (bOption == true)
                            {
                                ++nCurrentSegment;
                                if (ActiveSignalSet3.StartTime == dCurrentSegment)
                                {
                                    break;
                                }
                            }
                        }

                        string strElementKey = null;
                        if (ActiveSignalIndex == 1)
                        {
                            strElementKey = "[Scan " + Convert.ToString(nCurrentSegment) + "]";
                        }
                        else
                        {
                            strElementKey = "[Scan " + Convert.ToString(ActiveSignalIndex) + " " + Convert.ToString(nCurrentSegment) + "]";
                        }

                        string strRow = null;
                        strRow = chemStationMethod.GetNodeValue(strElementKey, "Row OnOff");

                        if (strRow != null)
                        {
                            if (strRow == "1")
                            {
                                // A scan section yields exactly one scanElement, with index 1,
                                // holding the Low Mass and High Mass texts as written in the
                                // method, without conversion.
                                XmlNode scanElementsNode = doc.CreateElement("scanElements");
                                scanSegmentNode.AppendChild(scanElementsNode);

                                XmlNode scanElementNode = doc.CreateElement("scanElement");
                                scanElementsNode.AppendChild(scanElementNode);

                                int nCountMS2Scanelement = 1;
                                indexNode = doc.CreateElement("index");
                                indexNode.InnerText = Convert.ToString(nCountMS2Scanelement);
                                scanElementNode.AppendChild(indexNode);

                                string strNodeValue = null;

                                strNodeValue = chemStationMethod.GetNodeValue(strElementKey, "Low Mass");
                                XmlNode ms2LowMzNode2 = doc.CreateElement("ms2LowMz");
                                ms2LowMzNode2.InnerText = strNodeValue;
                                scanElementNode.AppendChild(ms2LowMzNode2);

                                strNodeValue = chemStationMethod.GetNodeValue(strElementKey, "High Mass");
                                XmlNode ms2HighMzNode = doc.CreateElement("ms2HighMz");
                                ms2HighMzNode.InnerText = strNodeValue;
                                scanElementNode.AppendChild(ms2HighMzNode);

                                bMSFlag = true;
                            }
                        }
                    }
                }
            }

            // isDataSaved is appended after scanSegments, so it is the last child of each
            // timeSegment.
            XmlNode isDataSavedNode = doc.CreateElement("isDataSaved");
            isDataSavedNode.InnerText = (bMSFlag == true) ? "true" : "false";
            timeSegmentNode.AppendChild(isDataSavedNode);
        }
        try
        {
           // The filled document overwrites the copied qacqmethod.xml in strMethodDirectory; the
           // file in the bin folder is left unchanged.
           doc.Save(strDestFilePathName);
        }
        catch(Exception e)
        {
           Trace.WriteLine("Unexpected error occured during translation. Message: " + e.Message);
           throw;
        }
     }
   }

}
