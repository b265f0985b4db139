namespace Gardatra.Configuration
{
	using System;

	/// <summary>
	/// One action (shell verb) that the system offers for a kind of file.
	/// </summary>
	public abstract class FileAssociation
	{
		private FileAssociationCollection parent;
		private string name;
		private string verb;
		private bool registeredDefault;

		protected FileAssociation(FileAssociationCollection parent, string name, string verb, bool defaultVerb)
		{
			this.parent = parent;
			this.name = name;
			this.verb = verb;
			this.registeredDefault = defaultVerb;
		}

		public FileAssociationCollection Parent
		{
			get { return parent; }
		}

		/// <summary>
		/// Display name of the action.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		public string Verb
		{
			get { return verb; }
		}

		/// <summary>
		/// True when this is the default action of its collection.
		/// </summary>
		public bool DefaultVerb
		{
			get { return parent.DefaultAssociation == this; }
		}

		/// <summary>
		/// True when the system registers this verb as the default one.
		/// </summary>
		internal bool RegisteredDefault
		{
			get { return registeredDefault; }
		}

		/// <summary>
		/// Runs the action on the file.
		/// </summary>
		public abstract void Execute(string fileName);

		public override string ToString()
		{
			return name;
		}
	}
}
