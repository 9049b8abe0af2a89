namespace Once.LogicaGlobal.Template {
	/// <summary>
	/// Diferentes tipos de Formularios que se pueden presentar
	/// </summary>
	public enum TipoFrmDoctorVetDice { AutomatizacionRecordatorios }
}
