using System.Reflection;

// Company and product name the data folder (LocalUserAppDataPath); the product version is the
// program's version number, read with int.Parse and compared with Config.Cfg.Version.
[assembly: AssemblyTitle("SelvoLix")]
[assembly: AssemblyCompany("SelvoLix")]
[assembly: AssemblyProduct("SelvoLix")]
[assembly: AssemblyInformationalVersion("760")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SelvoLix.Tests")]
