namespace Once.LogicaGlobal {
	/// <summary>
	/// Interface para obtener por su nombre un módulo (panel) con que cuenta el
	/// formulario principal
	/// </summary>
	public interface IFrmPrincipal {
		/// <summary>
		/// Finds a main-form panel by its name.
		/// </summary>
		Once.LogicaGlobal.Template.AddPanelPrincipal GetModulo(string name);
	}
}
