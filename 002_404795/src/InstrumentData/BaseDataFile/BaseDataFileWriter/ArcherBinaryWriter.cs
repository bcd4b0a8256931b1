using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class ArcherBinaryWriter : BinaryWriter {
        public ArcherBinaryWriter(ref FileStream fileStream, FileType fileType, int fileVersion)
            : base(fileStream) {
            // Header layout is fixed: file type int, then 64 zero bytes, then version int.
            // Reordering changes every later offset.
            Write((int)fileType);
            byte[] bogusGUID = new byte[64];
            Write(bogusGUID);
            Write(fileVersion);
        }

        /// <summary>
        /// override Close, so that Close will close underlying stream and this BinaryWriter
        /// </summary>
        override public void Close() {
            // Repeated Close calls are tolerated: the stream's ObjectDisposedException and any
            // base error are swallowed.
            try {
                BaseStream.Close();
            }
            catch (ObjectDisposedException) {
                // already closed, fine
            }
            try {
                base.Close();
            }
            catch (Exception) {
                // already closed, fine
            }
        }

    }
}
