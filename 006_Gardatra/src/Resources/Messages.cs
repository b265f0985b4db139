using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Gardatra.Resources
{
	/// <summary>
	/// Reads the localized texts that a part embeds as &lt;namespace&gt;.&lt;name&gt;.resources.
	/// </summary>
	public class Messages
	{
		private readonly ResourceManager manager;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Messages(string name) : this(name, null, Assembly.GetCallingAssembly())
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Messages(string name, string resourceNamespace) : this(name, resourceNamespace, Assembly.GetCallingAssembly())
		{
		}

		private Messages(string name, string resourceNamespace, Assembly assembly)
		{
			if (resourceNamespace == null)
				resourceNamespace = assembly.GetName().Name;
			manager = new ResourceManager(resourceNamespace + "." + name, assembly);
		}

		public string this[string key]
		{
			get { return manager.GetString(key, CultureInfo.CurrentUICulture); }
		}

		/// <summary>
		/// Looks up "EnumType.Member" (the form callers also build by hand, e.g.
		/// "ResInstallXml." + name), then the bare member name.
		/// </summary>
		public string this[Enum key]
		{
			get
			{
				string text = this[key.GetType().Name + "." + key.ToString()];
				return text != null ? text : this[key.ToString()];
			}
		}

		public bool Contains(string key)
		{
			return this[key] != null;
		}

		public bool Contains(Enum key)
		{
			return Contains(key.ToString());
		}
	}
}
