using System.Runtime.CompilerServices;

// Las partes superiores usan miembros internal de Once.Data.
[assembly: InternalsVisibleTo("Once.LogicaGlobal")]
[assembly: InternalsVisibleTo("SelvoLix")]
[assembly: InternalsVisibleTo("SelvoLix.Tests")]
