/*
 * Holds tables keyed by name, compared case-insensitively under invariant culture; lookup, count
 * and enumeration are public while adding and removing stay internal.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Once.Data
{
    public class TablesCollection:  IEnumerable<Table>
    {
        internal Dictionary<string, Table> tables = new Dictionary<string, Table>(StringComparer.InvariantCultureIgnoreCase);
        
        internal void Add(Table item)
        {
            // Dictionary.Add throws ArgumentException when a table of the same name, in any letter
            // case, is already present.
            tables.Add(item.Name, item);

        }

        internal void Clear()
        {
            tables.Clear();

        }

        internal bool Remove(Table item)
        {
            // Removes whatever table is stored under the item's name and returns false when that
            // name is absent.
            return tables.Remove(item.Name);
        }

        public Table this[string name]
        {
            get
            {
                // Throws KeyNotFoundException for an unknown name; Exists can check first.
                return tables[name];
            }
        }

        public int Count
        {
            get
            {
                return tables.Count;
            }
        }

        public IEnumerator<Table> GetEnumerator()
        {
            foreach (Table t in tables.Values)
            {
                yield return t;
            }
        }

        public bool Exists(string table)
        {
            return tables.ContainsKey(table);
        }


        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
