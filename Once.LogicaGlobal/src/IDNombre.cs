/*
 * Holds an integer identifier paired with a name; both can be set through the two-argument
 * constructor or later through the properties.
 */
namespace Once.LogicaGlobal
{
    public class IDNombre
    {
        protected int id;
        protected string nombre;
        public int Id { get { return id; } set { id = value; } }
        public string Nombre { get { return nombre; } set { nombre = value; } }

        public IDNombre(int id, string nombre) { this.id = id; this.nombre = nombre; }
        public IDNombre() { }
    }
}
