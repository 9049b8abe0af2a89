/*
 * Lets an implementer return an AddPanelPrincipal module looked up by name.
 */
using Once.LogicaGlobal.Template;

namespace Once.LogicaGlobal.Template {
	public interface ICanGetModulo {
		AddPanelPrincipal GetModulo(string nombre);
	}
}
