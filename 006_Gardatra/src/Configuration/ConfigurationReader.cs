using System.Configuration;
using System.Xml;

namespace Gardatra.Configuration
{
	/// <summary>
	///		Represents a helper class for reading XML configuration.
	/// </summary>
	public sealed class ConfigurationReader : IConfigurationSectionHandler
	{
		private XmlNode sectionNode;
		
		/// <summary>
		///		Gets the string value of the specified Xpath.
		/// </summary>		
		/// <param name="path">The XPath to node or attribute.</param>
		/// <param name="defaultValue">Value to be returned if the specified path not found.</param>
		/// <returns>Value of the specified path.</returns>
		public string GetString(string path, string defaultValue)
		{			
			// For an element path Value is null, so the path should target an attribute or text
			// node; a found node with null Value returns null, not the default.
			XmlNode node = sectionNode.SelectSingleNode(path);

			if(node != null)
				return node.Value;
			

			return defaultValue;		
		}

		/// <summary>
		///		Gets the string value of the specified Xpath.
		/// </summary>		
		/// <param name="path">The XPath to node or attribute.</param>
		/// <returns>Value of the specified path.</returns>
		public string GetString(string path)
		{
			return GetString(path, string.Empty);
		}


		/// <summary>
		/// The configuration system calls this with the section's XML; GetString must not be used
		/// before, as sectionNode is still null.
		/// </summary>
		object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section)
		{
			this.sectionNode = section;		
			return this;
		}
		
	}
}
