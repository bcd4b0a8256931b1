using System;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Base of the disposable classes: Dispose and the finalizer call Cleanup once.
    /// </summary>
    public abstract class DisposableBase : IDisposable
        {
        private bool m_Disposed;

        ~DisposableBase()
            {
            Dispose(false);
            }

        /// <summary>
        /// Releases the resources of the instance.
        /// </summary>
        public void Dispose()
            {
            Dispose(true);
            GC.SuppressFinalize(this);
            }

        private void Dispose(bool disposing)
            {
            if (!m_Disposed)
                {
                m_Disposed = true;
                if (disposing)
                    {
                    Cleanup();
                    }
                }
            }

        /// <summary>
        /// Releases the resources; derived classes override and call the base.
        /// </summary>
        protected virtual void Cleanup()
            {
            }
        }

    /// <summary>
    /// An indexed collection the writer reads one element per scan from.
    /// </summary>
    /// <typeparam name="T">Element type</typeparam>
    public interface ICoreList<T>
        {
        /// <summary>Number of elements.</summary>
        int Count { get; }
        /// <summary>Element at an index.</summary>
        T this[int index] { get; }
        }

    /// <summary>
    /// The list callers hand to the writer as an ICoreList (e.g. the actuals of each scan).
    /// </summary>
    /// <typeparam name="T">Element type</typeparam>
    public class CoreList<T> : System.Collections.Generic.List<T>, ICoreList<T>
        {
        }
    }

// Namespaces named in using lines of the writer and its callers; their types live in Agilent.MassSpectrometry.DataAnalysis.
namespace Agilent.MassSpectrometry.CoreCollections { }
namespace Agilent.MassSpectrometry.DataAnalysis.LCDataWriter { }
namespace Agilent.MassSpectrometry.DataAnalysis.RuntimeMassCalibration { }
namespace Agilent.MassSpectrometry.DataAnalysis.LCDataProvider { }
namespace Agilent.MassSpectrometry.DataAnalysis.NonMSDataProvider { }
namespace Agilent.MassSpectrometry.DataAnalysis.ConvertXSpecificData { }
namespace Agilent.UnknownsAnalysis.WorklistControl { }
namespace Agilent.Hda.PICHashSignature { }
namespace Agilent.MassSpectrometry.DataAnalysis.DataStructures { }
namespace Agilent.MassSpectrometry.DataAnalysis.Error { }
namespace Agilent.MassSpectrometry.GeneralStorage.DataWriter { }
namespace Agilent.MassSpectrometry.MSDChemIO { }
namespace Agilent.TechnicalServices.MSDErrorHandling { }
