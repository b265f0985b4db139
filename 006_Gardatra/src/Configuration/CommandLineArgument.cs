using System;

namespace Gardatra.Configuration
{
	/// <summary>
	///		Represents a command line argument.
	/// </summary>
	public class CommandLineArgument
	{

		string name;
		string value;
		int index;
		/// <summary>
		/// Name and value are never null from the parser; empty strings mark "absent", which
		/// HasName and HasValue test.
		/// </summary>
		internal CommandLineArgument(int index, string name, string value)
		{
			this.index = index;
			this.name = name;
			this.value = value;
		}

		/// <summary>
		///		Gets the position of parameter on the command line.
		/// </summary>
		public int Index
		{
			get
			{
				return index;
			}
		}

		/// <summary>
		///		Determines whether this argument has name.
		///		Argument with no name considered as unnamed argument.
		/// </summary>
		public bool HasName
		{
			get
			{
				return name.Length == 0 ? false : true;
			}
		}

		/// <summary>
		///		Name of the argument. 
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		///		Thrown when argument has no name.
		/// </exception>
		public string Name 
		{
			get
			{
				// Callers must check HasName first; unnamed arguments throw here.
				if(name.Length == 0)
					throw new InvalidOperationException();

				return name;
			}
		}

		/// <summary>
		///		Determines whether this argument has value.
		/// </summary>
		public bool HasValue
		{
			get
			{
				return value.Length == 0 ? false : true;
			}
		}

		/// <summary>
		///		Gets the value of the argument.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		///		Thrown when argument has no value.
		/// </exception>
		public string Value
		{
			get 
			{
				// An empty value, including "\"\"" after quote stripping, counts as no value and
				// throws.
				if(value.Length == 0)
					throw new InvalidOperationException();

				return value;
			}

		}

	}

}
