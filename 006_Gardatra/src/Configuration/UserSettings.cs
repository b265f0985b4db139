using System;
using System.Collections;
using Debug = System.Diagnostics.Debug;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using Gardatra.Security.Cryptography;
using IsolatedStorageFile = System.IO.IsolatedStorage.IsolatedStorageFile;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Per-user settings stored as an XML document rooted at "settings". Values are looked up on
	/// the command line first, then in the file, then in the registered defaults.
	/// </summary>
	public class UserSettings
	{
		#region Variables

		string fileName;
		XmlDocument xml;
		CommandLine commandLine;

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UserSettings"/> class.
		/// </summary>
		/// <param name="fileName">The file path of the settings.</param>
		/// <param name="useCommandLine"><b>true</b> to support on-the-fly settings of the command line,
		/// <b>false</b> to use only settings in the file.</param>
		public UserSettings(string fileName, bool useCommandLine)
		{
			try
			{
				// A failure to parse the command line is ignored, which leaves commandLine null so
				// that only the file and the defaults are used.
				if (useCommandLine)
					commandLine = CommandLine.Parse("/", "=", true);
			}
			catch { }

			this.fileName = fileName;

			// Loads the file in the constructor, so a derived class's RegisterDefaultValues is not
			// called until Initialize runs.
			LoadSettings();
		}

		#endregion
		#region Methods

		/// <summary>
		/// Must be called after construction so that defaults are registered before any values are
		/// read. The file is saved only when an old format was converted.
		/// </summary>
		public void Initialize()
		{
			RegisterDefaultValues();

			if (ConvertDeprecatedSettings())
				Save();
		}

		public void Save()
		{
			xml.Save(fileName);
		}

		// --------------------

		protected virtual void RegisterDefaultValues() { }
		protected virtual bool ConvertDeprecatedSettings()
		{
			return false;
		}

		/// <summary>
		/// Creates the target folder up front so that a later Save does not fail on a missing
		/// directory.
		/// </summary>
		private void LoadSettings()
		{
			string folder = Path.GetDirectoryName(fileName);

			// A bare file name gives an empty folder, and CreateDirectory throws on an empty path.
			if (folder != null && folder.Length != 0 && !Directory.Exists(folder))
				Directory.CreateDirectory(folder);

			xml = new XmlDocument();

			// A missing, unreadable or malformed file falls back to an empty "settings" root; the
			// original file is overwritten on the next Save.
			try
			{
				xml.Load(fileName);
			}
			catch
			{
				XmlElement root = xml.CreateElement("settings");
				xml.AppendChild(root);
			}
		}
		/// <summary>
		/// Removes the ids of the windows from the list of windows.
		/// </summary>
		public void CleanWindows()
		{
			CleanWindows((Guid[])null);
		}
		/// <summary>
		/// Removes the ids that are not in the given
		/// parameter from the list of windows.
		/// </summary>
		/// <remarks>
		/// <b>Note:</b> All previously saved ids will be removed
		/// if passing <b>null</b> in <i>ids</i>.
		/// </remarks>
		public void CleanWindows(Guid[] ids)
		{
			// Keyed by the "N" form of the id, which is the same form SetWindow writes, so the ids
			// passed in can match the stored ones.
			Hashtable list = new Hashtable();
			XmlNode root = xml.SelectSingleNode(@"/settings/windows");

			if (root == null)
				return;

			if (ids == null)
			{
				// Remove all nodes from the list.
				root.ParentNode.RemoveChild(root);

				return;
			}

			string id;

			foreach (XmlNode node in root.ChildNodes)
			{
				// Every child node is expected to carry an "id" attribute. A node without one
				// throws here, and a duplicate id throws in Add.
				id = node.Attributes["id"].Value;

				list.Add(id, node);
			}
			foreach (Guid guid in ids)
			{
				id = guid.ToString("N");

				if (list[id] != null)
					list.Remove(id);
			}
			// After the loop above, only the nodes whose ids were not kept remain in the table,
			// and those are the ones removed.
			foreach (XmlNode node in list.Values)
				root.RemoveChild(node);
		}
		/// <summary>
		/// Removes the ids that result <b>true</b> when evaluated
		/// by the callback from the list of windows.
		/// </summary>
		/// <remarks>
		/// <b>Note:</b> All previously saved ids will be removed
		/// if passing <b>null</b> in <i>callback</i>.
		/// </remarks>
		public void CleanWindows(CleanWindowsCallback callback)
		{
			Hashtable list = new Hashtable();
			XmlNode root = xml.SelectSingleNode(@"/settings/windows");

			if (root == null)
				return;

			if (callback == null)
			{
				// Remove all nodes from the list.
				root.ParentNode.RemoveChild(root);

				return;
			}

			string id;

			foreach (XmlNode node in root.ChildNodes)
			{
				id = node.Attributes["id"].Value;

				// The stored id must parse as a Guid; a malformed value throws a FormatException
				// here.
				list.Add(new Guid(id), node);
			}

			// Removing nodes from the XML does not change the Hashtable, so it is safe to iterate
			// the table while removing.
			foreach (DictionaryEntry entry in list)
			{
				if (callback((Guid)entry.Key))
				{
					root.RemoveChild((XmlNode)entry.Value);
				}
			}
		}

		/// <summary>
		/// Gets the size and position of a window based of its identifier.
		/// </summary>
		/// <param name="id">The window's identifier.</param>
		/// <param name="defaultRectangle">The default value that holds the default position and size of a window.</param>
		/// <param name="maximized">The default value that specifies whether
		/// the window should show up maximized or at its usual state.</param>
		/// <returns><b>true</b> if the window is found in the settings; otherwise, <b>false</b>.</returns>
		public bool GetWindow(Guid id, ref Rectangle defaultRectangle, ref bool maximized)
		{
			// The "N" format gives 32 hex digits with no braces or dashes, for example
			// 0123456789abcdef0123456789abcdef, matching what SetWindow stores.
			XmlNode node = xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/windows/window[@id='{0:N}']", id));

			if (node != null)
			{
				// The rectangle is only overwritten when the window is found; otherwise the
				// caller's default is left untouched.
				defaultRectangle.X = XmlConvert.ToInt32(node.Attributes["left"].Value);
				defaultRectangle.Y = XmlConvert.ToInt32(node.Attributes["top"].Value);
				defaultRectangle.Width = XmlConvert.ToInt32(node.Attributes["width"].Value);
				defaultRectangle.Height = XmlConvert.ToInt32(node.Attributes["height"].Value);

				// The "maximized" attribute is optional, and the caller's default is kept when it
				// is missing.
				if (node.Attributes["maximized"] != null)
					maximized = XmlConvert.ToBoolean(node.Attributes["maximized"].Value);

				return true;
			}

			return false;
		}
		/// <summary>
		/// Sets the size and position of a window based of its identifier.
		/// </summary>
		/// <param name="id">The window's identifier.</param>
		/// <param name="rect">The window's size and position.</param>
		/// <param name="maximized">The default value that specifies whether
		/// the window should show up maximized or at its usual state.</param>
		public void SetWindow(Guid id, Rectangle rect, bool maximized)
		{
			XmlNode parent = xml.SelectSingleNode(@"/settings/windows");

			if (parent == null)
			{
				XmlElement el = xml.CreateElement("windows");
				xml.DocumentElement.AppendChild(el);

				parent = el;
			}

			XmlElement node = (XmlElement)xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/windows/window[@id='{0:N}']", id));

			if (node == null)
				node = xml.CreateElement("window");

			node.SetAttribute("id", id.ToString("N"));
			node.SetAttribute("top", XmlConvert.ToString(rect.Top));
			node.SetAttribute("left", XmlConvert.ToString(rect.Left));
			node.SetAttribute("height", XmlConvert.ToString(rect.Height));
			node.SetAttribute("width", XmlConvert.ToString(rect.Width));
			node.SetAttribute("maximized", XmlConvert.ToString(maximized));

			// AppendChild on a node that is already a child moves it to the end of the list, so an
			// existing window is not duplicated.
			parent.AppendChild(node);
		}

		/// <summary>
		/// Resets the value of a message so that the user be asked again,
		/// if applicable.
		/// </summary>
		/// <param name="alertName">The message name.</param>
		public void ResetAlert(string alertName)
		{
			// The alert name is placed inside the XPath quotes as it is, so a name containing an
			// apostrophe makes the expression invalid.
			XmlNode node = xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/alerts/alert[@name='{0}']", alertName));

			if (node != null)
				node.ParentNode.RemoveChild(node);
		}
		/// <summary>
		/// Resets the values of all messages so that the user be asked again,
		/// if applicable.
		/// </summary>
		public void ResetAlerts()
		{
			XmlNode node = xml.SelectSingleNode(@"/settings/alerts");

			if (node != null)
				node.ParentNode.RemoveChild(node);
		}

		/// <summary>
		/// Determines whether the alert settings contains a particular message.
		/// </summary>
		/// <param name="alertName">The message name.</param>
		/// <returns><b>true</b> if the specified alert name is found; otherwise, <b>false</b>.</returns>
		public bool ContainsAlert(string alertName)
		{
			return xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/alerts/alert[@name='{0}']", alertName)) != null;
		}
		/// <summary>
		/// Gets the value of the specified alert.
		/// </summary>
		/// <param name="alertName">The alert name.</param>
		/// <returns>true if the alert is visible; otherwise, false.</returns>
		public bool GetAlert(string alertName)
		{
			XmlAttribute node = (XmlAttribute)xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/alerts/alert[@name='{0}']/@visible", alertName));

			// A missing alert counts as visible, which is why only hidden alerts are ever stored.
			return node == null || XmlConvert.ToBoolean(node.Value);
		}
		/// <summary>
		/// Sets the value of the specified alert.
		/// </summary>
		/// <param name="alertName">The alert name.</param>
		/// <param name="visible">true to show the alert; otherwise, false.</param>
		public void SetAlert(string alertName, bool visible)
		{
			XmlNode root = xml.SelectSingleNode(@"/settings/alerts");

			if (root == null)
			{
				// When there is no alerts element, every alert is already visible, so there is
				// nothing to write.
				if (visible) // No need to process, the default value is visible.
					return;

				XmlElement el = xml.CreateElement("alerts");
				xml.DocumentElement.AppendChild(el);

				root = el;
			}

			XmlElement node = (XmlElement)xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/alerts/alert[@name='{0}']", alertName));

			// Making an alert visible removes its entry instead of storing visible="true", keeping
			// the file limited to exceptions.
			if (visible)
			{
				if (node != null)
				{
					node.ParentNode.RemoveChild(node);

					return;
				}
			}
			else
			{
				if (node == null)
					node = xml.CreateElement("alert");

				node.SetAttribute("name", alertName);
				node.SetAttribute("visible", XmlConvert.ToString(visible));

				root.AppendChild(node);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="XmlDocument"/> of this <see cref="UserSettings"/>.
		/// </summary>
		protected XmlDocument BaseDocument
		{
			get { return xml; }
		}

		#endregion

		#region Parameters

		/// <summary>
		/// Maps a parameter name to its default string. Add throws if the same name is registered
		/// twice.
		/// </summary>
		Hashtable defaultValues = new Hashtable();

		protected void AddDefaultValue(string name, string value)
		{
			defaultValues.Add(name, value);
		}

		/// <summary>
		/// Determines whether a parameter is found in the settings and the command line.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public bool Contains(string name)
		{
			return Contains(name, true, true);
		}
		/// <summary>
		/// Determines whether a parameter is found in the settings and the command line.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		public bool Contains(string name, bool useCommandLine)
		{
			return Contains(name, useCommandLine, true);
		}
		/// <summary>
		/// Determines whether a parameter is found in the settings and the command line.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		/// <param name="useDefaultValues"><b>true</b>to include the default values in the search; otherwise false.</param>
		public bool Contains(string name, bool useCommandLine, bool useDefaultValues)
		{
			// The command line wins over the file, and the file wins over the defaults.
			if (useCommandLine && commandLine != null && commandLine.Contains(name))
				return true;

			return xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/parameter[@name='{0}']/@value", name)) != null ||
				useDefaultValues && HasDefaultValue(name);
		}
		/// <summary>
		/// Gets a value representing whether a parameter has a default value.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public bool HasDefaultValue(string name)
		{
			return defaultValues.Contains(name);
		}
		/// <summary>
		/// Gets the value of a parameter.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		private string GetParameter(string name, bool useCommandLine)
		{
			// Precedence is command line, then the file's "value" attribute, then the registered
			// default, which is "" when none is registered.
			CommandLineArgument arg = null;

			if (useCommandLine && commandLine != null)
				arg = commandLine[name];

			if (arg != null)
				return arg.Value;

			XmlAttribute attr = (XmlAttribute)xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/parameter[@name='{0}']/@value", name));

			if (attr != null)
				return attr.Value;

			return GetDefaultValue(name);
		}
		/// <summary>
		/// Sets the value of a parameter.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="value">The parameter value.</param>
		private void SetParameter(string name, string value)
		{
			XmlAttribute attr = (XmlAttribute)xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/parameter[@name='{0}']/@value", name));

			// A value equal to its default is not stored, so later changes to the default still
			// take effect. Setting "" with no registered default also removes the entry.
			if (value == GetDefaultValue(name))
			{
				ResetParameter(name);

				return;
			}

			if (attr != null)
			{
				attr.Value = value;
			}
			else
			{
				XmlElement el = xml.CreateElement("parameter");

				el.SetAttribute("name", name);
				el.SetAttribute("value", value);

				xml.DocumentElement.AppendChild(el);
			}
		}
		/// <summary>
		/// Resets a parameter.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		private void ResetParameter(string name)
		{
			XmlAttribute attr = (XmlAttribute)xml.SelectSingleNode(string.Format(
				CultureInfo.InvariantCulture, @"/settings/parameter[@name='{0}']/@value", name));

			if (attr != null)
				xml.DocumentElement.RemoveChild(attr.OwnerElement);
		}

		/// <summary>
		/// Gets or sets the value of a simple parameter.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public string this[string name]
		{
			get { return this[name, true]; }
			set { SetParameter(name, value); }
		}
		/// <summary>
		/// Gets or sets the value of a simple parameter.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		public string this[string name, bool useCommandLine]
		{
			get
			{
				string value = GetParameter(name, useCommandLine);

				// A command-line switch given without a value yields "", and in that case the file
				// or default value is returned instead.
				if (!useCommandLine || value.Length != 0)
					return value;

				return GetParameter(name, false);
			}
		}
		/// <summary>
		/// Resets the value of a simple parameter.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public void Reset(string name)
		{
			ResetParameter(name);
		}

		public string GetDefaultValue(string name)
		{
			object value = defaultValues[name];

			if (value == null)
				return "";

			return (string)value;
		}

		/// <summary>
		/// Gets the default value of a parameter as <b>Bool</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public bool GetBoolDefaultValue(string name)
		{
			return XmlConvert.ToBoolean(GetDefaultValue(name));
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Bool</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public bool GetBoolValue(string name)
		{
			return GetBoolValue(name, true);
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Bool</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		public bool GetBoolValue(string name, bool useCommandLine)
		{
			try
			{
				string value = GetParameter(name, useCommandLine);

				// A switch given with no value, for example "/name", counts as true.
				if (value.Length == 0 && useCommandLine)
					return true;

				// XmlConvert accepts only "true", "false", "1" and "0"; anything else falls
				// through to the file and then to the default.
				return XmlConvert.ToBoolean(value);
			}
			catch { }

			if (useCommandLine)
			{
				try { return XmlConvert.ToBoolean(GetParameter(name, false)); }
				catch { }
			}

			// This can still throw when the default is missing or is not a valid boolean, because
			// GetDefaultValue returns "" in that case.
			return GetBoolDefaultValue(name);
		}
		/// <summary>
		/// Sets the value of a parameter as <b>Bool</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public void SetBoolValue(string name, bool value)
		{
			SetParameter(name, XmlConvert.ToString(value));
		}

		/// <summary>
		/// Gets the default value of a parameter as <b>Encrypted String</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public string GetEncryptedDefaultValue(string name)
		{
			// A missing default or one that cannot be decrypted yields "", never an exception.
			try { return DataTransform.Decrypt(GetDefaultValue(name)); }
			catch { return ""; }
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Encrypted String</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public string GetEncryptedValue(string name)
		{
			return GetEncryptedValue(name, true);
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Encrypted String</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		public string GetEncryptedValue(string name, bool useCommandLine)
		{
			// A command-line value that fails to decrypt falls back to the value stored in the
			// file, and then to the default.
			try { return DataTransform.Decrypt(GetParameter(name, useCommandLine)); }
			catch { }

			if (useCommandLine)
			{
				try { return DataTransform.Decrypt(GetParameter(name, false)); }
				catch { }
			}

			return GetEncryptedDefaultValue(name);
		}
		/// <summary>
		/// Sets the value of a parameter as <b>Encrypted String</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public void SetEncryptedValue(string name, string value)
		{
			SetParameter(name, DataTransform.Encrypt(value));
		}

		/// <summary>
		/// Gets the default value of a parameter as <b>Int32</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public int GetInt32DefaultValue(string name)
		{
			return XmlConvert.ToInt32(GetDefaultValue(name));
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Int32</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public int GetInt32Value(string name)
		{
			return GetInt32Value(name, true);
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Int32</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		public int GetInt32Value(string name, bool useCommandLine)
		{
			try { return XmlConvert.ToInt32(GetParameter(name, useCommandLine)); }
			catch { }

			if (useCommandLine)
			{
				try { return XmlConvert.ToInt32(GetParameter(name, false)); }
				catch { }
			}

			// Unlike the encrypted case, this throws when neither the file nor the default holds a
			// valid integer, since "" does not parse. The same applies to the Int64, Guid and
			// Double getters below.
			return GetInt32DefaultValue(name);
		}
		/// <summary>
		/// Sets the value of a parameter as <b>Int32</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public void SetInt32Value(string name, int value)
		{
			SetParameter(name, XmlConvert.ToString(value));
		}

		/// <summary>
		/// Gets the default value of a parameter as <b>Int64</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public long GetInt64DefaultValue(string name)
		{
			return XmlConvert.ToInt64(GetDefaultValue(name));
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Int64</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public long GetInt64Value(string name)
		{
			return GetInt64Value(name, true);
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Int64</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		public long GetInt64Value(string name, bool useCommandLine)
		{
			try { return XmlConvert.ToInt64(GetParameter(name, useCommandLine)); }
			catch { }

			if (useCommandLine)
			{
				try { return XmlConvert.ToInt64(GetParameter(name, false)); }
				catch { }
			}

			return GetInt64DefaultValue(name);
		}
		/// <summary>
		/// Sets the value of a parameter as <b>Int64</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public void SetInt64Value(string name, long value)
		{
			SetParameter(name, XmlConvert.ToString(value));
		}

		/// <summary>
		/// Gets the default value of a parameter as <b>Guid</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public Guid GetGuidDefaultValue(string name)
		{
			return XmlConvert.ToGuid(GetDefaultValue(name));
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Guid</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public Guid GetGuidValue(string name)
		{
			return GetGuidValue(name, true);
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Guid</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		public Guid GetGuidValue(string name, bool useCommandLine)
		{
			try { return XmlConvert.ToGuid(GetParameter(name, useCommandLine)); }
			catch { }

			if (useCommandLine)
			{
				try { return XmlConvert.ToGuid(GetParameter(name, false)); }
				catch { }
			}

			return GetGuidDefaultValue(name);
		}
		/// <summary>
		/// Sets the value of a parameter as <b>Guid</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public void SetGuidValue(string name, Guid value)
		{
			SetParameter(name, XmlConvert.ToString(value));
		}

		/// <summary>
		/// Gets the default value of a parameter as <b>Double</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public double GetDoubleDefaultValue(string name)
		{
			// XmlConvert uses invariant formats, so a value like "1.5" reads the same under every
			// culture.
			return XmlConvert.ToDouble(GetDefaultValue(name));
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Double</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public double GetDoubleValue(string name)
		{
			return GetDoubleValue(name, true);
		}
		/// <summary>
		/// Gets the value of a parameter as <b>Double</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="useCommandLine"><b>true</b> to include the command line in the search; otherwise false.</param>
		public double GetDoubleValue(string name, bool useCommandLine)
		{
			try { return XmlConvert.ToDouble(GetParameter(name, useCommandLine)); }
			catch { }

			if (useCommandLine)
			{
				try { return XmlConvert.ToDouble(GetParameter(name, false)); }
				catch { }
			}

			return GetDoubleDefaultValue(name);
		}
		/// <summary>
		/// Sets the value of a parameter as <b>Double</b>.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		public void SetDoubleValue(string name, double value)
		{
			// Stored in XmlConvert's round-trip format, so reading the value back gives the same
			// double.
			SetParameter(name, XmlConvert.ToString(value));
		}

		#endregion

	}
}
