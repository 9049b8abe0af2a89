/*
 * Names two application kinds; SelvoLix, being first, is the default (0).
 */
namespace Once.LogicaGlobal {
	public enum TipoAplicacion { SelvoLix, DoctorGes }
}
