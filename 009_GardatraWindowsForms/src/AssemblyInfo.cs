using System.Runtime.CompilerServices;

// The tests reach PropertyDialog's list of sheet types.
[assembly: InternalsVisibleTo("AlmeLor.Tests")]
