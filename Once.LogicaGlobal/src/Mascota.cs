/*
 * Pet entity whose sole constructor hands its id and name to IDNombre.
 */
namespace Once.LogicaGlobal {
    public class Mascota : IDNombre {

        public Mascota(int id, string nombre) : base(id, nombre) { }

    }
}
