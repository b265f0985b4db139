using System;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace Gardatra.Configuration
{
	/// <summary>
	/// Encapsulates a perceived-data type file association.
	/// </summary>
	public class PerceivedTypeFileAssociation : FileAssociation
	{
		/// <summary>
		/// Splits a command into program and arguments. A quoted program may contain spaces; an
		/// unquoted one ends at the first whitespace. For example, "C:\A B\x.exe" /o f gives
		/// program C:\A B\x.exe and arguments /o f.
		/// </summary>
		private static Regex splitCommandRegex = new Regex(
			@"^(?<quote>"")?(?<program>(?(quote)[^""]+|\S+))(?(quote)"")(\s+(?<arguments>.*))?$",
			RegexOptions.Singleline|RegexOptions.Compiled);
		
		private string command;
		
		internal PerceivedTypeFileAssociation(FileAssociationCollection parent, string name, string verb, bool defaultVerb, string command) :
			base(parent, name, verb, defaultVerb)
		{
			this.command = command;
		}
		
		/// <summary>
		/// Executes a file using the current association.
		/// </summary>
		/// <param name="fileName">The name of the file to execute.</param>
		public override void Execute(string fileName)
		{
			// Every %1 is replaced by the file name before splitting. A null or empty file name,
			// or a command that does not match, throws InvalidOperationException.
			Match match = (!String.IsNullOrEmpty(fileName) ? splitCommandRegex.Match(command.Replace("%1", fileName)) : null);
			if (match != null && match.Success)
			{
				Process.Start(match.Groups["program"].Value, match.Groups["arguments"].Value);
				// This association becomes the parent's default only after the process has
				// started.
				Parent.DefaultAssociation = this;
			}
			else
				throw new InvalidOperationException(Messages.Message[ResConfiguration.NoAssociation]);
		}
	}
}
