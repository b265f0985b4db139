using System.Runtime.CompilerServices;

// The tests reach the data access and web-service classes, which are internal.
[assembly: InternalsVisibleTo("AlmeLor.Tests")]
