using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyVersion("2.0.2393.27346")]

[assembly: AssemblyCompany("Example Software")]
[assembly: AssemblyProduct("Gallery Server")]
[assembly: AssemblyCopyright("Copyright 2004-2006 Example Software")]
[assembly: AssemblyTrademark("")]

[assembly: CLSCompliant(true)]
[assembly: ComVisible(false)]
[assembly: SatelliteContractVersion("2.0.0.0")]
[assembly: InternalsVisibleTo("AlmeLor.Tests")]
