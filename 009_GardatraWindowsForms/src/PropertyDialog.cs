/*
 * Shows a property dialog for an object, using sheet types found on first use of the class.
 * LoadTypes walks the entry assembly and, recursively, the assemblies it references, mapping each
 * type that implements IPropertySheet to its public static Match method. The map is exposed inside
 * the library as Types.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Reflection;

	using Gardatra.Windows.Forms;
	using System.Collections.Specialized;

	public class PropertyDialog {

		#region Construtor

		internal static IDictionary Types {
			get {
				return types;
			}
		}
		#endregion

		#region Metodos

		public static DialogResult Show(IWin32Window owner, object value) {
			// Uses value.ToString() as the display name, so a null value throws here.
			return PropertyDialog.Show(owner, value, value.ToString(), null);
		}

		public static DialogResult Show(IWin32Window owner, object value, string displayName) {
			return PropertyDialog.Show(owner, value, displayName, null);
		}

		public static DialogResult Show(IWin32Window owner, object value, Type defaultSheetType) {
			return PropertyDialog.Show(owner, value, value.ToString(), defaultSheetType);
		}

		public static DialogResult Show(IWin32Window owner, object value, string displayName, Type defaultSheetType) {
			using (PropertyDialogForm dlg = new PropertyDialogForm(value, displayName, defaultSheetType)) {
				// With no tabs the dialog is not shown and Abort is returned; the using block
				// disposes the form either way.
				if (dlg.TabCount != 0)
					return dlg.ShowDialog(owner);

				return DialogResult.Abort;
			}
		}
		#endregion

		private PropertyDialog() {
		}

		#region Privados
		static IDictionary types = LoadTypes();

		private static IDictionary LoadTypes() {
			Type baseType = typeof(IPropertySheet);
			StringCollection list = new StringCollection();
			// This library's own references are marked as seen, so the walk does not descend into
			// them.
			foreach (AssemblyName name in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
				if (list.Contains(name.FullName) == false)
					list.Add(name.FullName);

			Assembly assembly = Assembly.GetEntryAssembly();
			// A host that is no managed program (e.g. a test runner) has no entry assembly, and
			// so no sheets of its own.
			if (assembly == null)
				return new Hashtable();
			return GetSubClasses(baseType, assembly, list);
		}

		private static IDictionary GetSubClasses(Type baseType, Assembly assembly, StringCollection omitAssemblies) {
			Hashtable list = new Hashtable();
			string path = Gardatra.Configuration.Platform.FrameworkDirectory.ToLower();

			// omitAssemblies is shared across the whole recursion, so each assembly is scanned
			// once. added holds only the references this call claimed, and only those are
			// descended into, skipping names starting with System and anything loaded from under
			// the framework directory, compared without case.
			if (omitAssemblies.Contains(assembly.FullName) == false)
				omitAssemblies.Add(assembly.FullName);
			
			AssemblyName[] listName = assembly.GetReferencedAssemblies();
			StringCollection added = new StringCollection();
			foreach (AssemblyName name in listName)
				if(omitAssemblies.Contains(name.FullName) == false) {
					omitAssemblies.Add(name.FullName); 
					added.Add(name.FullName);
				}

			foreach (AssemblyName name in listName) {
				if (name.Name != "System") {
					if (name.Name.StartsWith("System") == false) {

						Assembly temp = Assembly.Load(name);
						
						if (added.Contains(name.FullName))
							if (temp.Location.ToLower().StartsWith(path) == false)
								foreach (DictionaryEntry entry in GetSubClasses(baseType, temp, omitAssemblies))
									list.Add(entry.Key, entry.Value);
					}
				}
			}

			foreach (Type type in assembly.GetTypes()) {
				// Interfaces are matched by name only, and info is null when a sheet type has no
				// public static Match.
				if (type.GetInterface(baseType.Name) != null){
					MethodInfo info = type.GetMethod("Match", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod);
					list.Add((object) type, (object) info);
				}
			}
 
			return list;
		}
		#endregion
	}
}
