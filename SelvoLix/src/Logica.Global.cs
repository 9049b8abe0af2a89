/*
 * Gives the program's own Logica, and its nested Hoy, Clinica, Finanzas and Propietarios classes,
 * the members implemented on LogicaGlobal. Each member forwards in one line to the matching member
 * of the single instance G.Lg. None of them keeps any state: every call reads G.Lg at that moment,
 * passes the arguments through unchanged and returns whatever LogicaGlobal returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Once.LogicaGlobal;
using G = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix
{
    // Members the program calls on its own Logica that live on LogicaGlobal: they forward to its single instance.
    partial class Logica
    {
        /// <summary>
        /// Each read goes back to G.Lg, so the caller gets the object LogicaGlobal holds at that
        /// moment rather than one captured here.
        /// </summary>
        internal G.InicioClass Inicio => G.Lg.Inicio;
        internal G.UsuariosClass Usuarios => G.Lg.Usuarios;
        internal bool LoadFoto(string TablaEntidad, int IDEntidad, PictureBox pic) => G.Lg.LoadFoto(TablaEntidad, IDEntidad, pic);
        /// <summary>
        /// The PictureBox goes by ref straight through, so if LimpiarFoto assigns a new reference
        /// to its parameter, the caller's variable receives it.
        /// </summary>
        internal void LimpiarFoto(ref PictureBox pic) => G.Lg.LimpiarFoto(ref pic);
        internal void DeletePosibleFotoAlmacenada(string tablaEntidad, int idEntidad) => G.Lg.DeletePosibleFotoAlmacenada(tablaEntidad, idEntidad);
        /// <summary>
        /// rutaOrigen goes by ref straight through, so any value InsertRecursos writes back to it
        /// reaches the caller. Descripcion and IDTipo go as object, unchanged.
        /// </summary>
        internal object InsertRecursos(string TablaEntidad, int IDEntidad, ref string rutaOrigen, object Descripcion, object IDTipo) => G.Lg.InsertRecursos(TablaEntidad, IDEntidad, ref rutaOrigen, Descripcion, IDTipo);
        internal void NoEditableDataGridView(DataGridView grd) => G.Lg.NoEditableDataGridView(grd);
        internal void InsertNotificacionSuministroSuministrado(string tablaEntidadSujeto, string valorEntidadSujeto, string productoSuministrado) => G.Lg.InsertNotificacionSuministroSuministrado(tablaEntidadSujeto, valorEntidadSujeto, productoSuministrado);

        partial class HoyClass
        {
            /// <summary>
            /// This nested method ignores the state of this HoyClass and always goes to G.Lg.Hoy.
            /// save stays false when the caller omits it.
            /// </summary>
            internal void InsertPizarraHoy(G.HoyClass.Datos_Pizarra datos_pizarra_OBJ, bool save = false) => G.Lg.Hoy.InsertPizarraHoy(datos_pizarra_OBJ, save);
        }

        partial class ClinicaClass
        {
            internal object DeleteSuministro(object pkValue) => G.Lg.Clinica.DeleteSuministro(pkValue);
            internal object DeleteSuministroPlan(object pkValue, bool returnNullOnRelateFks) => G.Lg.Clinica.DeleteSuministroPlan(pkValue, returnNullOnRelateFks);
            internal object InsertSuministroPlan(string Nombre, string Plan) => G.Lg.Clinica.InsertSuministroPlan(Nombre, Plan);
            internal object UpdateSuministroPlan(object pkValue, string Nombre, string Plan) => G.Lg.Clinica.UpdateSuministroPlan(pkValue, Nombre, Plan);
            internal object InsertMascotasSuministro(int IDUsuario, int IDMascota, int IDProducto, DateTime FechaTentativa, object FechaSuministro) => G.Lg.Clinica.InsertMascotasSuministro(IDUsuario, IDMascota, IDProducto, FechaTentativa, FechaSuministro);
            internal object UpdateMascotasSuministroSetRealizado(object pkValue) => G.Lg.Clinica.UpdateMascotasSuministroSetRealizado(pkValue);
            /// <summary>
            /// Both grd and tablaDatos go by ref, so any grid or table CargarGrillaVacunacion
            /// assigns replaces the caller's references.
            /// </summary>
            internal void CargarGrillaVacunacion(ref DataGridView grd, ref DataTable tablaDatos, int idMascota_Cliente) => G.Lg.Clinica.CargarGrillaVacunacion(ref grd, ref tablaDatos, idMascota_Cliente);
        }

        partial class FinanzasClass
        {
            internal bool EsDosisQueEstabaPlanificadaYFueSuministrada(string idSuministro) => G.Lg.Finanzas.EsDosisQueEstabaPlanificadaYFueSuministrada(idSuministro);
            internal void UpdateFlagClientesFrecuente(int idCliente, bool value) => G.Lg.Finanzas.UpdateFlagClientesFrecuente(idCliente, value);
        }

        partial class PropietariosClass
        {
            internal bool EsClienteWarning(int idCliente) => G.Lg.Propietarios.EsClienteWarning(idCliente);
            internal void FillGridAvisosEstadoCliente(DataGridView grd, int idCliente) => G.Lg.Propietarios.FillGridAvisosEstadoCliente(grd, idCliente);
            internal void UpdateClientesFlagsSetFaltaDatosMedio(int idCliente, TiposMediosTareasDoctorVet tipoMedio, bool valor) => G.Lg.Propietarios.UpdateClientesFlagsSetFaltaDatosMedio(idCliente, tipoMedio, valor);
        }
    }
}
