namespace Once.LogicaGlobal.Template {
	/// <summary>
	/// Estandarización de los delegados en las funciones para conexión entre botones o tabs y sus respectivos padres
	/// </summary>
	public delegate void Funcion();
}
