using System;
using System.Collections;
using System.Globalization;

namespace Gardatra.Configuration 
{
	/// <summary>
	///		Represents a command line interface.
	/// </summary>
	public class CommandLine : CommandLineArgumentCollection
	{
		/// <summary>
		///     Stores the unnamed arguments. 
		/// </summary>
		CommandLineArgumentCollection unnamedArguments = new CommandLineArgumentCollection();
		
		/// <summary>
		///     Stores the index of the named arguments.
		/// </summary>
		Hashtable argumentsMap;

		/// <summary>
		/// Parsing happens here; the map holds each name's index in this collection, so named
		/// lookups go through the base indexer and stay in command-line order.
		/// </summary>
		private CommandLine(string argumentPrefix, string nameValueSeparator, bool caseInsensitive, string[] commandLineArguments)
		{
			//Uses case insensitive argument in both culture
			//(for example: in turkish; I.Equals("i"), I != i)
			if(caseInsensitive)
				argumentsMap = new Hashtable( 
					new CaseInsensitiveHashCodeProvider(CultureInfo.CurrentCulture),
					new CaseInsensitiveComparer(CultureInfo.CurrentCulture) 
					); 
			else
				argumentsMap = new Hashtable();

			string[] args;

			if(commandLineArguments != null)
				args = commandLineArguments;
			else
				args = Environment.GetCommandLineArgs();
			
			// Counts arguments after the program path, so a value consumed with its name does not
			// advance it: "-o x y" gives o at 0 and y at 1.
			int position = 0;

			//The instance one is the application itself, skipt it.
			for(int i=1; i < args.Length; i++)
			{
				string arg = args[i];

				string name;
				string value;		
		
				// Anything without the prefix is unnamed, including a stray value, so "/a b" in
				// Windows style yields a named "a" and an unnamed "b". Where paths start with the
				// prefix (Unix, "/"), an existing file or folder is unnamed too.
				if(arg.StartsWith(argumentPrefix) == false || (argumentPrefix == System.IO.Path.DirectorySeparatorChar.ToString() && (System.IO.File.Exists(arg) || System.IO.Directory.Exists(arg))))
				{
					name = "";
					value = arg;
				}
				else
				{
					// A blank separator (Unix styles use " ") means name and value arrive as
					// separate array items; any other separator splits within one item.
					if(nameValueSeparator.Trim().Length != 0)
					{
						// Searches from the start, so a separator inside the prefix would be found
						// first; with ":" and "/" the split is "/out:c:\x" into "out" and "c:\x".
						int separatorIndex = arg.IndexOf(nameValueSeparator);

						if(separatorIndex >= 0)
						{	
							name = arg.Substring(argumentPrefix.Length, separatorIndex-argumentPrefix.Length);																
							value = arg.Substring(separatorIndex + nameValueSeparator.Length);
						}						
						else
						{
							name = arg.Substring(argumentPrefix.Length);
							value = "";
						}						
					}
					else
					{
						// With no separator, "-f" followed by "a.txt" pairs them and skips the
						// value, but a value starting with the prefix, like a negative number,
						// stays a separate argument.
						name = arg.Substring(argumentPrefix.Length);
						
						//The next one max be the argument value.
						if(i+1 < args.Length && args[i+1].StartsWith(argumentPrefix) == false)
						{
							value = args[i+1];								
							i++;
						}
						else
							value = "";																																						
					}
				}

				// Trimming happens before the quote check, so " \"a b\" " still loses its quotes.
				name = name.Trim();
				value = value.Trim();

				//Dealing with escape chracetr.
				if(value.StartsWith("\"") && value.EndsWith("\"") && value.Length >= 2)
				{
					// Only one outer pair is removed; a lone quote character has length 1 and is
					// kept as is.
					value = value.Substring(1, value.Length-2);
				}

				CommandLineArgument commandLineArg = new CommandLineArgument(position, name, value);
				// Every argument, named or not, goes into this collection, so its count covers
				// both kinds.
				int collectionIndex = Add(commandLineArg);

				if(name.Length != 0)
				{
					// A repeated name is an error rather than last-wins; with case-insensitive
					// parsing "/A" and "/a" count as the same name.
					if( argumentsMap.Contains(name))
						throw new ArgumentException(Messages.Message[ResConfiguration.MultipleArgumentOccurrences], name);

					argumentsMap.Add(name, collectionIndex);
				}
				else
				{					
					unnamedArguments.Add(commandLineArg);
				}



				position++;
			}
		}

		/// <summary>
		///		Parses the command line with sepecified arguments prefix.
		/// </summary>
		/// <param name="argumentPrefix">The argument name prefix.</param>
		/// <param name="nameValueSeparator">The separator between the argument name and value.</param>
		/// <param name="caseInsensitive">true if perform culture aware case insensitive string comparison on arguments name.</param>
		/// <param name="commandLineArgs">Matrix to artificially passed command line args, if any.</param>
		/// <returns>The CommandLine instance representing the parse arguments.</returns>
		public static CommandLine Parse(string argumentPrefix, string nameValueSeparator, bool caseInsensitive, string[] commandLineArgs)
		{
			return new CommandLine(argumentPrefix, nameValueSeparator, caseInsensitive, commandLineArgs);
		}

		/// <summary>
		///		Parses the command line with sepecified arguments prefix.
		/// </summary>
		/// <param name="argumentPrefix">The argument name prefix.</param>
		/// <param name="nameValueSeparator">The separator between the argument name and value.</param>
		/// <param name="caseInsensitive">true if perform culture aware case insensitive string comparison on arguments name.</param>
		/// <returns>The CommandLine instance representing the parse arguments.</returns>
		public static CommandLine Parse(string argumentPrefix, string nameValueSeparator, bool caseInsensitive)
		{
			return new CommandLine(argumentPrefix, nameValueSeparator, caseInsensitive, null);
		}

		/// <summary>
		///		Parses the command line with sepecified arguments prefix.
		/// </summary>
		/// <param name="argumentPrefix">The argument name prefix.</param>
		/// <param name="nameValueSeparator">The separator between the argument name and value.</param>		
		/// <returns>The CommandLine instance representing the parse arguments.</returns>
		public static CommandLine Parse(string argumentPrefix, string nameValueSeparator)
		{
			return new CommandLine(argumentPrefix, nameValueSeparator, false, null);
		}

		/// <summary>
		///		Parses the current program command line with specified <see cref="CommandLineStyle">style</see>.
		/// </summary>
		/// <param name="style">Program's command syntax style.</param>
		/// <param name="caseInsensitive">true if perform culture aware case insensitive string comparison on arguments name.</param>		
		/// <returns>The CommandLine instance representing the parse arguments.</returns>
		public static CommandLine Parse(CommandLineStyle style, bool caseInsensitive)
		{
			// Windows style reads "/name:value"; both Unix styles read the value from the next
			// item.
			if( style == CommandLineStyle.Windows)
				return Parse("/", ":", caseInsensitive);
			else
				if( style == CommandLineStyle.Unix)			
					return Parse("-", " ",caseInsensitive);
					else								
						if( style == CommandLineStyle.UnixLong)
							return Parse("--", " ",caseInsensitive);
						else
							throw new ArgumentException(Messages.Message[ResConfiguration.InvalidCommandLineStyle]);
			
		}

		/// <summary>
		///		Parses the current program command line with specified <see cref="CommandLineStyle">style</see>.
		/// </summary>
		/// <param name="style">Program's command syntax style.</param>
		/// <returns>The CommandLine instance representing the parse arguments.</returns>
		public static CommandLine Parse(CommandLineStyle style)
		{
			return Parse(style, false);
		}

		/// <summary>
		///		Parses the current program command line with windows style.
		/// </summary>		
		/// <returns>The CommandLine instance representing the parse arguments.</returns>
		public static CommandLine Parse()
		{
			return Parse(CommandLineStyle.Windows, false);
		}


		/// <summary>
		///		Gets command line argument with the specified name.
		/// </summary>
		/// <param name="name">The name of argument.</param>
		public CommandLineArgument this[string name] 
		{ 
			get	
			{ 
				// Unnamed arguments have no key, so callers must use UnnamedArguments for them.
				if(name.Length == 0)				
					throw new ArgumentException(Messages.Message[ResConfiguration.CannotReturnUnnamedArguments], "name");

				object value = argumentsMap[name];

				// A missing name yields null rather than an exception.
				if(value != null)
					return this[(int)value];
				
				return null;
			} 
		}

		/// <summary>
		///		Gets collection of unnamed arguments.
		/// </summary>
		public CommandLineArgumentCollection UnnamedArguments 
		{ 
			get 
			{
				return unnamedArguments;
			} 
		}

		/// <summary>
		///		Determines whether the specified argument name exist in 
		///		command line.
		/// </summary>
		/// <param name="name">Name of the argument.</param>
		/// <returns>true if argument name found. false if argument name not found or you are passing unnamed argument.</returns>
		public bool Contains(string name)
		{
			// An empty name asks whether any unnamed argument exists instead of looking up a key.
			if(name.Length == 0)
			{
				return unnamedArguments.Count == 0 ? false : true;
			}
			
			return argumentsMap.Contains(name);
		}

		/// <summary>
		///		Gets the value of specified argument name.
		/// </summary>
		/// <param name="name">Name of the argument.</param>
		/// <returns>Value of the argument; null if argument name not found.</returns>
		public string GetValue(string name)
		{			
			CommandLineArgument argument = this[name]; 

			// An argument given with an empty value returns null, the same as an absent one; use
			// Contains to tell them apart.
			if(argument != null && argument.HasValue)
				return argument.Value;
			
			return null;
		}


	}
}
