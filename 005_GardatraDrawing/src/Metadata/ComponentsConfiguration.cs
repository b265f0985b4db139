namespace Gardatra.Drawing.Metadata
{
	/// <summary>
	/// Holds informations about components configuration used in CCD
	/// </summary>
	public class ComponentsConfiguration
	{
		ExifComponentConfiguration[] components;

		/// <summary>
		/// The array is kept as given and not copied.
		/// </summary>
		internal ComponentsConfiguration(ExifComponentConfiguration[] components)
		{
			this.components = components;
		}

		/// <summary>
		/// Gets an array of component configuration
		/// </summary>
		public ExifComponentConfiguration[] Components
		{
			get { return components; }
		}

		/// <summary>
		/// Returns the string represents the current component config
		/// </summary>
		/// <returns>A string containing component names</returns>
		public override string ToString()
		{
			// Joins the names with "; ", so an empty array gives an empty string.
			string[] names = new string[components.Length];
			for (int x = 0; x < components.Length; x++)
			{
				names[x] = components[x].ToString();
			}
			return string.Join("; ", names);
		}
	}
}
