using System.Runtime.CompilerServices;

// The updater (001) uses the root helpers C_WebClient, C_Functions and C_Exception.
[assembly: InternalsVisibleTo("FenmeDor")]
