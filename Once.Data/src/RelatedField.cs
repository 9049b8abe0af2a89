using System;
using Ctl = Once.Lib;

namespace Once.Data
{
    /// <summary>
    /// Representa un campo que se le ha asignado una relación.
    /// </summary>
    public class RelatedField
    {
        /// <summary>
        /// Fixed at construction; only IsForced can change afterwards.
        /// </summary>
        private readonly Field fld;
        private readonly RelationshipTypes type;
        private bool isForced;

        /// <summary>
        /// Obtiene la referencia de sub campo.
        /// </summary>
        public Field Field
        {
            get { return fld; }
        }

        public Table Table
        {
            // Read through the field on each call, so a null field throws here.
            get { return fld.Table; }
        }

        /// <summary>
        /// Obtiene el tipo de relación establecida.
        /// </summary>
        public RelationshipTypes Type
        {
            get { return type; }
        }

        /// <summary>
        /// Indica si la relación establecida es forzada.
        /// </summary>
        public bool IsForced
        {
            get { return isForced; }
            set { isForced = value; }
        }

        /// <summary>
        /// Inicializador por medio de parámetros.
        /// </summary>
        public RelatedField(Field cpo, RelationshipTypes tipo, bool forzada)
        {
            // No checks are made; cpo may be null and is stored as given.
            fld = cpo;
            type = tipo;
            isForced = forzada;
        }
    }
}
