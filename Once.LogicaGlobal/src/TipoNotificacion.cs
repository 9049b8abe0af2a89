/*
 * Seven notification kinds; DentroDe30 comes first, so it is the default (0).
 */
namespace Once.LogicaGlobal {
	public enum TipoNotificacion { DentroDe30, DentroDe15, EnLaHora, Alarma, EnviandoEmail, SuministroSuministrado, RealizandoTareasDia }
}
