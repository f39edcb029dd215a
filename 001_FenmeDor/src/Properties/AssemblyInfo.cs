using System.Reflection;

[assembly: AssemblyTitle("FenmeDor")]
[assembly: AssemblyDescription("Program updater")]
[assembly: AssemblyVersion("1.0.0.0")]
