namespace Once.LogicaGlobal
{
	public partial class LogicaGlobal
	{
		/// <summary>
		/// Códigos de módulo (UsuariosPermisos.IDModulo) de las secciones del formulario principal,
		/// para UsuariosClass.GetPermisosUsuarios.
		/// </summary>
		public static class AccessType
		{
			public const int PACIENTES = 1;
			public const int AGENDA = 7;
			public const int CONFIGURACION = 14;
			public const int FINANZAS = 16;
			public const int REPORTES = 17;
		}
	}
}
