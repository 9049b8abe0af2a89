/*
 * Gathers the full names of fields and tables as string constants, one static class per table,
 * each value written as "Tabla.Campo" or as the bare table name. Because they are const, every use
 * is replaced by the literal at build time. GetVarName evaluates a lambda over one of these
 * constants and returns its text. BooleanTrueFilterString turns such a name into a filter that
 * compares the field with -1. Nothing here holds state or needs a call order.
 */
using System;
using System.Linq.Expressions;

namespace SelvoLix
{
    // Nombres completos ("Tabla.Campo", o la tabla en Tabla) de los campos de Datos que
    // SetConfiguracionVisual configura.

    internal static class AgendaSchema
    {
        /// <summary>
        /// Every value starts with the table part "Agenda.", so a caller can pass it wherever a
        /// full field name is expected without joining strings.
        /// </summary>
        public const string Alarma = "Agenda.Alarma", CierrePerfil = "Agenda.CierrePerfil", FechaHora = "Agenda.FechaHora",
            IDCliente = "Agenda.IDCliente", IDMascota = "Agenda.IDMascota", IDServicio = "Agenda.IDServicio", Realizado = "Agenda.Realizado";
    }

    internal static class ClientesSchema
    {
        public const string Emails = "Clientes.Emails", FechaIngreso = "Clientes.FechaIngreso";
    }

    /// <summary>
    /// Holds only the table name and no field constants, so it is used where a whole table, not a
    /// column, is meant.
    /// </summary>
    internal static class ClientesAmpliadoSchema
    {
        public const string Tabla = "ClientesAmpliado";
    }

    internal static class ClientesBancosSchema
    {
        public const string Tabla = "ClientesBancos";
    }

    internal static class ClientesComunicacionSchema
    {
        /// <summary>
        /// Tabla, which has no dot, sits next to full field names in the same class. A caller must
        /// pick the right kind, because a bare table name and a "Tabla.Campo" value are not
        /// interchangeable.
        /// </summary>
        public const string Tabla = "ClientesComunicacion", Sms = "ClientesComunicacion.Sms", Llamada = "ClientesComunicacion.Llamada",
            LlamadaIP = "ClientesComunicacion.LlamadaIP", Carta = "ClientesComunicacion.Carta", WhatsApp = "ClientesComunicacion.WhatsApp";
    }

    internal static class ClientesMediosComunicacionSchema
    {
        public const string Tabla = "ClientesMediosComunicacion";
    }

    internal static class ClientesOSSchema
    {
        public const string Tabla = "ClientesOS", FechaInicio = "ClientesOS.FechaInicio", IDPlan = "ClientesOS.IDPlan";
    }

    internal static class ClientesTarjetasSchema
    {
        public const string Tabla = "ClientesTarjetas";
    }

    internal static class DiagnosticosSchema
    {
        public const string IDTratamiento = "Diagnosticos.IDTratamiento";
    }

    internal static class MascotasSchema
    {
        /// <summary>
        /// IDCliente here is "Mascotas.IDCliente", while AgendaSchema.IDCliente is
        /// "Agenda.IDCliente". Member names repeat across classes, so the class name decides which
        /// field is meant.
        /// </summary>
        public const string FechaIngreso = "Mascotas.FechaIngreso", IDCliente = "Mascotas.IDCliente", IDRaza = "Mascotas.IDRaza";
    }

    internal static class MascotasClinicaSchema
    {
        public const string IDMascota = "MascotasClinica.IDMascota", IDUsuario = "MascotasClinica.IDUsuario";
    }

    internal static class MascotasECSchema
    {
        /// <summary>
        /// MascotasECSchema and MascotasEISchema declare the same three member names and differ
        /// only in the table prefix.
        /// </summary>
        public const string IDDiagnostico = "MascotasEC.IDDiagnostico", IDEstudio_ProductosServicios = "MascotasEC.IDEstudio_ProductosServicios",
            Notas = "MascotasEC.Notas";
    }

    internal static class MascotasEISchema
    {
        public const string IDDiagnostico = "MascotasEI.IDDiagnostico", IDEstudio_ProductosServicios = "MascotasEI.IDEstudio_ProductosServicios",
            Notas = "MascotasEI.Notas";
    }

    internal static class ProductosSchema
    {
        /// <summary>
        /// The four price levels follow one pattern: PrecioN, PrecioNImpuesto, PrecioNPorcentaje
        /// and IDPrecioNCalcular share the same N from 1 to 4. Code that walks the levels must use
        /// the same N for all four names.
        /// </summary>
        public const string IDUnidad = "Productos.IDUnidad",
            Precio1 = "Productos.Precio1", Precio2 = "Productos.Precio2", Precio3 = "Productos.Precio3", Precio4 = "Productos.Precio4",
            Precio1Impuesto = "Productos.Precio1Impuesto", Precio2Impuesto = "Productos.Precio2Impuesto",
            Precio3Impuesto = "Productos.Precio3Impuesto", Precio4Impuesto = "Productos.Precio4Impuesto",
            Precio1Porcentaje = "Productos.Precio1Porcentaje", Precio2Porcentaje = "Productos.Precio2Porcentaje",
            Precio3Porcentaje = "Productos.Precio3Porcentaje", Precio4Porcentaje = "Productos.Precio4Porcentaje",
            IDPrecio1Calcular = "Productos.IDPrecio1Calcular", IDPrecio2Calcular = "Productos.IDPrecio2Calcular",
            IDPrecio3Calcular = "Productos.IDPrecio3Calcular", IDPrecio4Calcular = "Productos.IDPrecio4Calcular";
    }

    internal static class ProductosCategoriasSchema
    {
        public const string IDServicioAsociadoAux = "ProductosCategorias.IDServicioAsociadoAux";
    }

    internal static class ProductosServiciosSchema
    {
        public const string EsEstudioComplementario = "ProductosServicios.EsEstudioComplementario", EsEstudioPorImagen = "ProductosServicios.EsEstudioPorImagen";
    }

    internal static class ProveedoresSchema
    {
        public const string FechaNacimiento = "Proveedores.FechaNacimiento";
    }

    internal static class ProveedoresComunicacionSchema
    {
        public const string Sms = "ProveedoresComunicacion.Sms", Llamada = "ProveedoresComunicacion.Llamada", LlamadaIP = "ProveedoresComunicacion.LlamadaIP",
            Carta = "ProveedoresComunicacion.Carta", WhatsApp = "ProveedoresComunicacion.WhatsApp";
    }

    internal static class UsuariosSchema
    {
        public const string Contraseña = "Usuarios.Contraseña", IDPeriodoLaboral = "Usuarios.IDPeriodoLaboral";
    }

    internal static class UsuariosComunicacionSchema
    {
        public const string Sms = "UsuariosComunicacion.Sms", Llamada = "UsuariosComunicacion.Llamada", LlamadaIP = "UsuariosComunicacion.LlamadaIP",
            Carta = "UsuariosComunicacion.Carta", WhatsApp = "UsuariosComunicacion.WhatsApp";
    }
}

namespace Once.Windows.Forms
{
    public static class DebugClass
    {
        /// <summary>
        /// Devuelve el nombre que guarda el miembro de la expresión, p. ej. "Agenda.Realizado" para
        /// () => AgendaSchema.Realizado.
        /// </summary>
        public static string GetVarName(Expression<Func<string>> expresion)
        {
            // Compile builds a new delegate from the expression tree on every call, and the
            // trailing () invokes it. The result is the value the lambda returns, not a member
            // name read from the tree. For a const member that value is already the literal, and a
            // lambda returning null gives null.
            return expresion.Compile()();
        }
    }
}

namespace Once.Windows.Forms.Datagrid
{
    public static class FilterStrings
    {
        /// <summary>
        /// Filtro "Tabla.Campo = -1": el campo sí/no en verdadero, como lo guarda Access.
        /// </summary>
        public static string BooleanTrueFilterString(this string fieldFullName)
        {
            // Plain concatenation: the name is neither quoted nor checked, and a null
            // fieldFullName yields " = -1" with no field in front.
            return fieldFullName + " = -1";
        }
    }
}
