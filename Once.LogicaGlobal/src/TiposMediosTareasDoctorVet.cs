namespace Once.LogicaGlobal {
	/// <summary>
	/// Los tipos de medios con que cuenta para hacer el envío
	/// </summary>
	public enum TiposMediosTareasDoctorVet { Email, Carta, Sms, LlamadoTelefoniaFija, LlamadoInternet, WhatsApp, NingunoHabilitado }
}
