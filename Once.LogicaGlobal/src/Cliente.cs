/*
 * Client entity: IDNombre's id and name plus an email address.
 */
namespace Once.LogicaGlobal{
    public class Cliente : IDNombre {

        /// <summary>
        /// Null until set; neither constructor assigns it.
        /// </summary>
        private string email;
        public string Email {
            get {
                return email;
            } set {
                email = value;
            }
        }

        public Cliente(int id, string nombre)
            : base(id, nombre) { 
        }

        public Cliente() { }

    }
}
