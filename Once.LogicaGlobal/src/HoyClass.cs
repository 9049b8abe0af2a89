/*
 * Describes one notice shown on the board (Datos_Pizarra) and the TiposAvisosPizarra kinds it can
 * carry. A caller builds a notice with one of two constructors, picking the kind from the enum.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Once.Data;


namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class HoyClass
        {
            public partial class Datos_Pizarra
            {
                /// <summary>
                /// Copies each of the ten arguments into the field of the same name, unchanged. The
                /// object-typed arguments take any value, so nothing is checked or converted here.
                /// </summary>
                public Datos_Pizarra(TiposAvisosPizarra tipoAviso, object tipoListado, string aviso, DateTime fechaHora, object linkWeb
                    , Image imagenDescripcion, Image imagenTipoListado
                    , object auxTiposTareasDoctorVet, object auxCategoriaSinRedaccionMensaje, object auxDatos)
                {
                    this.tipoAviso = tipoAviso;
                    this.tipoListado = tipoListado;
                    this.aviso = aviso;
                    this.fechaHora = fechaHora;
                    this.linkWeb = linkWeb;
                    this.imagenDescripcion = imagenDescripcion;
                    this.imagenTipoListado = imagenTipoListado;
                    this.auxTiposTareasDoctorVet = auxTiposTareasDoctorVet;
                    this.auxCategoriaSinRedaccionMensaje = auxCategoriaSinRedaccionMensaje;
                    this.auxDatos = auxDatos;
                }

                /// <summary>
                /// Sets only tipoAviso, tipoListado and auxDatos; the text, timestamp, link, images
                /// and the other two aux fields keep whatever value their declarations give them.
                /// </summary>
                public Datos_Pizarra(TiposAvisosPizarra tipoAviso, object tipoListado
                    , object auxDatos)
                {
                    this.tipoAviso = tipoAviso;
                    this.tipoListado = tipoListado;
                    this.auxDatos = auxDatos;
                }
            }

            /// <summary>
            /// The members take implicit values 0 upwards in declaration order, so inserting or
            /// reordering a member changes the number of every member after it.
            /// </summary>
            public enum TiposAvisosPizarra
            {
                TipoListado,
                AyudaPrimerUsuario,
                NotificacionSieteDiasSinUso,
                IntentoDeEnvioDeEmailAutomaticoSinTextoRedactado,
                DiaDeLaFecha,
                TurnosTareas,
                EmailNoConfigurado,
                SinInformesParaHoy,
                CumpleañosUsuario,
                XMascotasFueronMarcadasConDeceso,
                ResguardoMensual,
                AvisoAutomatizacion,
                DatosEstablecimientoNoConfigurados,
                PrimeraConfiguracion,
                TipoListado_NuevosClientes,
                SuscripcionVencida,
                SuscripcionPorVencerEn20Dias,
                Suscripcion_NoSePuedeConectar,
                Banner1,
                Banner2,
                MensajeImportante,
                Mensaje,
                MensajeEnGrande,
                MensajeEnGrande_CumpleañosDoctor,
                MensajeEnGrande_CumpleañosCliente,
                MensajeEnGrande_Aniversario,
                MensajeConsejo,
                MensajeNovedades,
            }
        }
    }
}
