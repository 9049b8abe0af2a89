using System.Runtime.Serialization;

namespace SelvoLix
{
    /// <summary>
    /// Respuesta JSON del servicio de estado de la suscripción (Logica.EstadoSuscripcion).
    /// </summary>
    public class RESTSelvoLixResponse
    {
        [DataContract]
        public class Response
        {
            /// <summary>
            /// false: el IDSelvoLix no está registrado.
            /// </summary>
            [DataMember]
            public bool Existe { get; set; }

            /// <summary>
            /// Fin de la suscripción, yyyy-MM-dd; sin fecha mientras está en prueba.
            /// </summary>
            [DataMember]
            public string FechaFin { get; set; }

            /// <summary>
            /// Fecha del servidor, dd/MM/yyyy.
            /// </summary>
            [DataMember]
            public string FechaHoy { get; set; }

            /// <summary>
            /// Importe del plan: 0 en prueba, 60 el plan que avisa 20 días antes del vencimiento.
            /// </summary>
            [DataMember]
            public decimal Monto { get; set; }
        }
    }
}
