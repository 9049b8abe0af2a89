namespace Once.LogicaGlobal {
	/// <summary>
	/// Estos son los tipos de tareas que se pueden realizar, luego se le asignan datos a cada una y 
	/// la clase TareaSelvoLix se encarga de almacenarlas con sus datos correspondientes
	/// </summary>
	public enum TiposTareasDoctorVet { 
		/// <summary>
		/// Members are numbered by position, so add new ones only at the end. Items appended later,
		/// such as the VencimientoX and birthday variants, sit after older values for this reason.
		/// </summary>
		Recordatorio_Categorias_Producto,
		AvisoDeuda,
		Recordatorio_Cumpleaños_Mascota,
		Recordatorio_Cumpleaños_MascotaDestacada,
		RecordatorioTurno,
		AgradecimientoNuevosClientes,
		CancelarTurnoCliente,
		AvisoMorosidad, 
		AvisoSaldoAFavorCliente,
		AvisoExFrecuente,
		RecordatorioHoraIngresoUsuarios,
		DespertadorUsuarios,
		LlamadaCierreDeCajaUsuarios,
		NotificacionMensualVentasUsuarios,
		BuchoneoAlJefeSiUsuarioNoLlega,
		BuchoneoAUsuarioSiSuministroVencio,
		EnviosDeTareasDiariasAUsuario,
		RecordatorioBuscarMascotaHospedada,
		Recordatorio_Categorias_Producto_Diferenciado_VencimientoX,
		Recordatorio_Cumpleaños_Cliente,
		Recordatorio_Cumpleaños_Proveedor,
		Recordatorio_Cumpleaños_Usuario,
		Recordatorio_Cumpleaños_ClienteDestacado,
		AvisoEmailNoConfigurado,
		Citacion,
		CitacionBasadaEnProductoOServicio,
		AccionManual,
		TareaCalendarizada,
		MedicinaPrepaga
	}
}
