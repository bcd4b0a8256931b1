/*
 * Gives the reader localized message strings from the assembly's embedded resources, under the
 * base name ChemstationLCDataReader.Resource. One ResourceManager is created on first use and
 * shared. Each string property looks up its key with the culture held in Culture; while that is
 * null, lookups use the current UI culture.
 */
namespace ChemstationLCDataReader 
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class Resource {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resource() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				// The manager is created on the first access and reused by every later lookup.
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ChemstationLCDataReader.Resource", typeof(Resource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1720:AvoidTypeNamesInParameters", MessageId="1#")]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		internal static string FileNotLoaded {
			get {
				// Message used by the chromatogram reader when a member is called before a file
				// has loaded. GetString returns null if the key is absent.
				return ResourceManager.GetString("FileNotLoaded", resourceCulture);
			}
		}

        internal static string UnAllocatedBuffers {
			get {
				// Passed as the parameter name of the ArgumentNullException that GetXY throws for
				// a null buffer.
				return ResourceManager.GetString("UnAllocatedBuffers", resourceCulture);
			}
		}
    }
}
