namespace Once.LogicaGlobal.Template {
	/// <summary>
	/// El tipo de base con que se determina qué base se va a cargar al control frame cl_ Montaje
	/// </summary>
	public enum ClinicaBaseTipos { Exploracion, EstudiosC, EstudiosI, Suministro }
}
