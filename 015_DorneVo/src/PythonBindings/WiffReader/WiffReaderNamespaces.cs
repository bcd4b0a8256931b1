// Namespaces WiffReadWrapper names in its using directives and that hold none of the types it uses.
namespace ErrorResources { }

namespace Agilent.MassSpectrometry.DataAnalysis.DataStructures { }
