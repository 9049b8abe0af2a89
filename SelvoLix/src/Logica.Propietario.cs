/*
 * Declares the per-pet status bundle and two enums used by the owner logic. EstadosMascotas only
 * stores values that other code assigns, and the enums name notice types and the two lodging
 * states.
 */
using System.Collections.Generic;

namespace SelvoLix
{
    partial class Logica
    {
        internal partial class PropietariosClass
        {
            /// <summary>
            /// Plain property bag: each property reads and writes its backing field with no checks.
            /// </summary>
            public class EstadosMascotas
            {
                List<Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda> turnoTarea;
                internal List<Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda> TurnoTarea
                {
                    get { return turnoTarea; }
                    set { turnoTarea = value; }
                }

                /// <summary>
                /// UltimaVisita and NivelAlimento are typed as object, so they can hold null when
                /// there is no value.
                /// </summary>
                object ultimaVisita;
                public object UltimaVisita
                {
                    get { return ultimaVisita; }
                    set { ultimaVisita = value; }
                }

                bool esCumpleaños;
                public bool EsCumpleaños
                {
                    get { return esCumpleaños; }
                    set { esCumpleaños = value; }
                }

                bool estaHospedada;
                public bool EstaHospedada
                {
                    get { return estaHospedada; }
                    set { estaHospedada = value; }
                }

                object nivelAlimento;
                public object NivelAlimento
                {
                    get { return nivelAlimento; }
                    set { nivelAlimento = value; }
                }

                Once.LogicaGlobal.LogicaGlobal.ClinicaClass.TiposEstadoSuministro productosPlanificados;
                internal Once.LogicaGlobal.LogicaGlobal.ClinicaClass.TiposEstadoSuministro ProductosPlanificados
                {
                    get { return productosPlanificados; }
                    set { productosPlanificados = value; }
                }

                /// <summary>
                /// Unlike the object-typed fields, this int cannot be null and is 0 until assigned.
                /// </summary>
                int idUltimoAlimentoConsumido;
                public int IDUltimoAlimentoConsumido
                {
                    get { return idUltimoAlimentoConsumido; }
                    set { idUltimoAlimentoConsumido = value; }
                }

                string nombreUltimoAlimentoConsumido;
                public string NombreUltimoAlimentoConsumido
                {
                    get { return nombreUltimoAlimentoConsumido; }
                    set { nombreUltimoAlimentoConsumido = value; }
                }
            }

            /// <summary>
            /// No values are given explicitly, so the members are numbered 0 to 6 in order, and
            /// reordering them changes those numbers.
            /// </summary>
            public enum TiposAvisosMascotas
            {
                Turnos,
                UltimaVisita,
                Cumpleaños,
                Hospedaje,
                NivelAlimento,
                ProductosPlanificados,
                Alimento
            }

            /// <summary>
            /// The values start at 1, so default(TiposHospedaje), which is 0, matches neither
            /// member.
            /// </summary>
            public enum TiposHospedaje
            {
                Reserva = 1,
                Hospedaje = 2
            }
        }
    }
}
