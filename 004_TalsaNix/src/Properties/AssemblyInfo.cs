using System.Reflection;
using System.Runtime.CompilerServices;

// Application.CompanyName and ProductName name the registry branch HKCU\Software\<company>\<exe>
// and the data and temp folders (the code writes them as EvraLia\TalsaNix); ProductVersion is
// parsed by the updater and stored in Table_VersionDB.
[assembly: AssemblyCompany("EvraLia")]
[assembly: AssemblyProduct("TalsaNix")]
[assembly: AssemblyVersion("1.0.0.0")]
// The tests (tests/004_TalsaNix) run Program's start steps.
[assembly: InternalsVisibleTo("TalsaNix.Tests")]
