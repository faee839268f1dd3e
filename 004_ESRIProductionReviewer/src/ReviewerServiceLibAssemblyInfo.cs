using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("ReviewerServiceLibrary")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Northwind Geo")]
[assembly: AssemblyProduct("ReviewerServiceLibrary")]
[assembly: AssemblyCopyright("Copyright ?  2009")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("10.1.0.0")]
[assembly: AssemblyFileVersion("10.1.0.0")]
