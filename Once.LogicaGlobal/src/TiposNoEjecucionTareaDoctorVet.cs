/*
 * Ten reasons a task may not run; FaltaTextoRedactado_Tarea_Medio, being first, is the zero
 * default.
 */
namespace Once.LogicaGlobal {
	public enum TiposNoEjecucionTareaDoctorVet { 
		FaltaTextoRedactado_Tarea_Medio, 
		SinMediosHabilitados, 
		NoEstaHabilitadoEnConfiguracion, 
		FaltaDatosMedio, 
		ErrorDeLogin_Host, 
		EmailNoConfigurado, 
		NoEstaHabilitadoEnConfiguracion_VencimientoX,
		Desconocido,
		NoEsLaIntencionDelUsuario,
		EsperandoUsuario
	 }
}
