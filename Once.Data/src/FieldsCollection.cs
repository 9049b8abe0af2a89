using System;
using System.Collections.Generic;
using Ctl = Once.Lib;
using Msg = Once.Properties.Resources;

namespace Once.Data
{
    /// <summary>
    /// Colección de objetos de tipo <see cref="Field"/>.
    /// </summary>
    public class FieldsCollection : IEnumerable<Field>
    {
        /// <summary>
        /// Names are compared ignoring case, so "ID" and "id" are the same key.
        /// </summary>
        private Dictionary<string, Field> fields = new Dictionary<string, Field>(StringComparer.InvariantCultureIgnoreCase);

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal void Add(Field item)
        {
            // Dictionary.Add throws when a field with the same name, ignoring case, is already
            // present.
            fields.Add(item.Name, item);
        }

        internal void Clear()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal bool Remove(Field item)
        {
            return fields.Remove(item.Name);
        }

        /// <summary>
        /// Obtiene un <see cref="Field"/> mediante un nombre especificado.
        /// </summary>
        public Field this[string name]
        {
            // An unknown name throws KeyNotFoundException; use Exists first.
            get { return fields[name]; }
        }

        /// <summary>
        /// Obtiene un <see cref="Field"/> mediante un ordinal especifico.
        /// </summary>
        public Field this[uint ordinal]
        {
            get
            {
                uint contador = 0;
                Field actual = null;

                // The order comes from the dictionary's enumeration of its values, not from any
                // ordinal stored on the field.
                foreach (Field variable in fields.Values)
                {
                    actual = variable;

                    if (ordinal == contador)
                        return actual;

                    contador++;
                }

                // An ordinal past the end returns the last field, and an empty collection returns
                // null, instead of throwing.
                return actual;
            }
        }

        /// <summary>
        /// Obtiene un enumerador del tipo genérico.
        /// </summary>
        public IEnumerator<Field> GetEnumerator()
        {
            foreach (Field variable in fields.Values)
                yield return variable;
        }

        /// <summary>
        /// Verifica la existencia de un <see cref="Field"/> por medio de su nombre.
        /// </summary>
        public bool Exists(string name)
        {
            return fields.ContainsKey(name);
        }

        /// <summary>
        /// Contador de items de la colección.
        /// </summary>
        public int Count
        {
            get { return fields.Count; }
        }
    }
}
