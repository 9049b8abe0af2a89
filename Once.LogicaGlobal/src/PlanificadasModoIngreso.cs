namespace Once.LogicaGlobal {
	// Con esta enumeración se ve de qué forma ingresan las vacunas:
	/// <summary>
	/// -> El Plan se fija en la tabla "Enfermedades".<br></br>
	/// -> ActualProxima consiste en la última vacuna ingresada (es la última fecha de 
	///    vacunación registrada) y la próxima a recordar.<br></br>
	/// -> Actual Si/No es que si se quiere vacunar se haga, caso contrario no.<br></br>
	/// </summary>
	public enum PlanificadasModoIngreso { ActualProxima, ActualSiNo, Plan, TemporalConsumo }
}
