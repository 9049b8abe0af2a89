using System;

namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Posibles errores de entrada en un RuntimeControls.RuntimeInsert
    /// </summary>
    public enum InputErrors
    {
        /// <summary>
        /// Error producido cuando no se completan determinados campos que son not_null y no tienen valores por defecto en la base de datos.
        /// </summary>
        RuntimeInsert_Required,
        /// <summary>
        /// Error producido cuando desde la páginas de una tabla eundieran one-to-one-derived no existen los campos obligatorios.
        /// Esta validación puede modificarse por propiedades si la página es tildada como Nullable.
        /// </summary>
        RuntimeInsert_EmptyOneToOnePage
    }
}
