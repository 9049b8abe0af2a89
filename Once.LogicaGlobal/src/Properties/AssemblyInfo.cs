using System.Runtime.CompilerServices;

// Las pantallas de movimientos de SelvoLix muestran los mensajes de finanzas de Properties.Resources.
[assembly: InternalsVisibleTo("SelvoLix")]
