/*
 * Sets up the visual and input settings for the forms of several tables. After a global bold
 * style, it takes the default insert or search config for each of these tables from Lg.rc.Config
 * and edits it in place: Agenda, Mascotas, MascotasClinica, Usuarios, Clientes, Proveedores,
 * Productos and ProductosCategorias. Every field-level edit goes through GetIFC, keyed by the
 * value DebugClass.GetVarName returns for a schema member expression rather than a typed string.
 * Nothing is returned; the changes sit on the config objects until the one Save call at the very
 * end.
 */
using System;
using Once.Data;
using Once.Windows.Forms;
using Once.Windows.Forms.Datagrid;
using System.Drawing;
using System.Windows.Forms;

namespace SelvoLix {
	internal partial class Logica {
		internal partial class HoyClass {
			/// <summary>
			/// SetConfiguracionVisual takes no input and works only by side effects on the objects
			/// Lg.rc.Config hands out, starting with a global FontStyle.Bold before any table
			/// block. Each table block edits its own local config and reads nothing from the
			/// others, so their relative order is free, but all of them must run before the Save
			/// call on the last line.
			/// </summary>
			internal void SetConfiguracionVisual() {
				//Fuentes
				Lg.rc.Config.SetStyle_Global(FontStyle.Bold);

				//Agenda
				var agendaInsertConfig =
					Lg.rc.Config.GetDefaultInsertConfig("Agenda");
				// A ColumnCount of 1 stacks the Agenda insert fields in one column rather than
				// side by side.
				agendaInsertConfig.TablePresentation.ColumnCount = 1;
				// DropDownList on the global field object makes Agenda combos list-only, so the
				// user picks an item and cannot type free text.
				agendaInsertConfig.GlobalInsertFieldObject.Combo.DropDownStyle =
					ComboBoxStyle.DropDownList;
				// Realizado and CierrePerfil stay in the schema but are hidden from the insert
				// form, so the user never fills them there.
				agendaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => AgendaSchema.Realizado))
					.InsertVisible = false;
				agendaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => AgendaSchema.CierrePerfil))
					.InsertVisible = false;
				// IDCliente and IDMascota use ComboInputMode.Auto, while the Mascotas,
				// MascotasClinica and Clientes fields further down use ComboInputMode.ComboBox;
				// each field picks its mode on its own.
				agendaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => AgendaSchema.IDCliente)).
					ComboInputMode = ComboInputMode.Auto;
				agendaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => AgendaSchema.IDMascota)).
					ComboInputMode = ComboInputMode.Auto;
				// FechaHora and Alarma are both switched to DateTimePickerFormat.Custom, because a
				// DateTimePicker only applies CustomFormat when Format is Custom; the two fields
				// then take their format strings from different Once.Lib.Common helpers.
				agendaInsertConfig.GetIFC(DebugClass.GetVarName(() => AgendaSchema.FechaHora)).
					InsertFieldObject.DateTime.Format = DateTimePickerFormat.Custom;
				agendaInsertConfig.GetIFC(DebugClass.GetVarName(() => AgendaSchema.FechaHora)).
					InsertFieldObject.DateTime.CustomFormat =
					Once.Lib.Common.GetDateTimeShortCustomFormatForDateTimePicker();
				agendaInsertConfig.GetIFC(DebugClass.GetVarName(() => AgendaSchema.Alarma)).
					InsertFieldObject.DateTime.Format = DateTimePickerFormat.
					Custom;
				agendaInsertConfig.GetIFC(DebugClass.GetVarName(() => AgendaSchema.Alarma)).
					InsertFieldObject.DateTime.CustomFormat =
					Once.Lib.Common.GetTimeShortCustomFormatForDateTimePicker();
				// With ShowCheckBox on and CheckedBool false, the Alarma picker opens unchecked,
				// letting the user leave the alarm unset.
				agendaInsertConfig.GetIFC(DebugClass.GetVarName(() => AgendaSchema.Alarma)).
					InsertFieldObject.DateTime.ShowCheckBox =
					true;
				agendaInsertConfig.GetIFC(DebugClass.GetVarName(() => AgendaSchema.Alarma)).
					InsertFieldObject.DateTime.CheckedBool = false;
				// Only two Agenda fields are repositioned: IDServicio to index 0, the first slot,
				// and IDMascota to index 8.
				agendaInsertConfig.SetFieldDisplayIndex(agendaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => AgendaSchema.IDServicio)), 0);
				agendaInsertConfig.SetFieldDisplayIndex(agendaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => AgendaSchema.IDMascota)), 8);

				//Mascotas
				var mascotaSearchConfig = Lg.rc.Config.
					GetDefaultSearchConfig("Mascotas");
				// AllowConfig is turned off on both search configs in this method, Mascotas here
				// and Clientes below.
				mascotaSearchConfig.AllowConfig = false;
				// Invisivilizar takes a variable list of names, here twenty; the first eight match
				// the Clientes list below in the same order, so a name added to one list is not
				// added to the other.
				mascotaSearchConfig.Invisivilizar(
					"Usuarios",
					"UsuariosTipos",
					"ClientesFlags",
					"ClientesComunicacion",
					"ClientesOS",
					"ClientesOSPagos",
					"ClientesOSPlanes",
					"ClientesOSFormasPago",
					"UsuariosComunicacion",
					"MascotasHospedaje",
					"ClientesAmpliadoBancos",
					"ClientesAmpliadoTarjetas",
					"MascotasFlags",
					"Productos",
					"ProductosCategorias",
					"ProductosServicios",
					"ProductosPrecios",
					"ProductosUnidades",
					"ProductosPreciosCalcular",
					"MascotasHospedajeTipos");
				var mascotaInsertConfig = Lg.rc.Config.
					GetDefaultInsertConfig("Mascotas");
				// Labels get a fixed width of 90 on the Mascotas and Clientes forms and 75 on
				// MascotasClinica, so labels line up within each form.
				mascotaInsertConfig.GlobalInsertFieldObject.Label.FixedWidth = 90;
				// IDCliente and FechaIngreso are hidden on the Mascotas insert form, and neither
				// is given a default value here.
				mascotaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasSchema.IDCliente)).
					InsertVisible = false;
				mascotaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasSchema.IDRaza)).
					ComboInputMode = ComboInputMode.ComboBox;
				mascotaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasSchema.FechaIngreso)).
					InsertVisible = false;
				// Fields from MascotasECSchema, MascotasEISchema and DiagnosticosSchema are also
				// looked up through this MascotasClinica insert config, so this one object carries
				// settings for those tables too.
				var MascotaClinicaInsertConfig = Lg.rc.Config.
					GetDefaultInsertConfig("MascotasClinica");
				MascotaClinicaInsertConfig.GetIFC(
					DebugClass.GetVarName(() => MascotasClinicaSchema.IDUsuario)).
					InsertFieldObject.Combo.DropDownStyle =
					ComboBoxStyle.DropDownList;
				// LongPanel is set as DataSectionsType on the MascotasClinica config only.
				MascotaClinicaInsertConfig.DataSectionsType =
					RuntimeInsertConfig.DataSections.LongPanel;
				MascotaClinicaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasClinicaSchema.IDMascota))
					.InsertVisible = false;
				MascotaClinicaInsertConfig.GlobalInsertFieldObject.Label.FixedWidth = 75;
				// ColSpan 2 widens the IDEstudio_ProductosServicios, IDDiagnostico, IDTratamiento
				// and Notas fields across two columns.
				MascotaClinicaInsertConfig.GetIFC(
					DebugClass.GetVarName(() => MascotasECSchema.IDEstudio_ProductosServicios)).
					InsertFieldObject.ColSpan = 2;
				// ComboFilter narrows the MascotasEC IDEstudio_ProductosServicios combo with the
				// filter string built from EsEstudioComplementario, and the MascotasEI combo with
				// one built from EsEstudioPorImagen. The same column name therefore yields two
				// different lists.
				MascotaClinicaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasECSchema.IDEstudio_ProductosServicios)).
					ComboFilter =
						ProductosServiciosSchema.EsEstudioComplementario.BooleanTrueFilterString();
				MascotaClinicaInsertConfig.GetIFC(
					DebugClass.GetVarName(() => MascotasEISchema.IDEstudio_ProductosServicios)).
					InsertFieldObject.ColSpan = 2;
				MascotaClinicaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasEISchema.IDEstudio_ProductosServicios)).
					ComboFilter =
					ProductosServiciosSchema.
					EsEstudioPorImagen.BooleanTrueFilterString();
				MascotaClinicaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasECSchema.IDDiagnostico)).
					InsertFieldObject.ColSpan =
					2;
				MascotaClinicaInsertConfig.GetIFC(
					DebugClass.GetVarName(() => MascotasEISchema.IDDiagnostico)).InsertFieldObject.
					ColSpan =
						2;
				MascotaClinicaInsertConfig.GetIFC(
					DebugClass.GetVarName(() => DiagnosticosSchema.IDTratamiento)).
					InsertFieldObject.ColSpan = 2;
				// Both IDDiagnostico fields also use ComboInputMode.ComboBox.
				MascotaClinicaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasECSchema.IDDiagnostico)).
					ComboInputMode = ComboInputMode.ComboBox;
				MascotaClinicaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasEISchema.IDDiagnostico)).
					ComboInputMode =
					ComboInputMode.ComboBox;
				MascotaClinicaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasECSchema.Notas)).
					InsertFieldObject.ColSpan = 2;
				MascotaClinicaInsertConfig.
					GetIFC(DebugClass.GetVarName(() => MascotasEISchema.Notas)).InsertFieldObject.
					ColSpan = 2;

				//Usuarios
				var UsuariosInsertConfig = Lg.rc.Config.
					GetDefaultInsertConfig("Usuarios");
				// Contraseña gets StringInputMode.ComboBox, while Emails on Clientes below gets
				// MemoBox; each string field chooses its own editor mode.
				UsuariosInsertConfig.GetIFC(
					DebugClass.GetVarName(() => UsuariosSchema.Contraseña)).
					StringInputMode = StringInputMode.ComboBox;
				UsuariosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => UsuariosSchema.IDPeriodoLaboral))
					.InsertVisible = false;
				// The same five flags, Sms, Llamada, LlamadaIP, Carta and WhatsApp, are hidden for
				// Usuarios, Clientes and Proveedores. Each block lists them separately, so hiding
				// a further flag takes a line in each block.
				UsuariosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => UsuariosComunicacionSchema.Sms))
					.InsertVisible = false;
				UsuariosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => UsuariosComunicacionSchema.Llamada))
					.InsertVisible = false;
				UsuariosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => UsuariosComunicacionSchema.LlamadaIP))
					.InsertVisible = false;
				UsuariosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => UsuariosComunicacionSchema.Carta))
					.InsertVisible = false;
				UsuariosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => UsuariosComunicacionSchema.WhatsApp))
					.InsertVisible = false;

				//Clientes
				var clientesSearchConfig = Lg.rc.Config.
					GetDefaultSearchConfig("Clientes");
				clientesSearchConfig.AllowConfig = false;
				clientesSearchConfig.Invisivilizar(
					"Usuarios",
					"UsuariosTipos",
					"ClientesFlags",
					"ClientesComunicacion",
					"ClientesOS",
					"ClientesOSPagos",
					"ClientesOSPlanes",
					"ClientesOSFormasPago");
				var clientesInsertConfig = Lg.rc.Config.
					GetDefaultInsertConfig("Clientes");
				clientesInsertConfig.GlobalInsertFieldObject.Label.FixedWidth = 90;
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesSchema.Emails)).
					StringInputMode =
					StringInputMode.MemoBox;
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesSchema.FechaIngreso))
					.InsertVisible = false;
				// ShowCheckBox on ClientesOS FechaInicio lets that date be left unchecked; unlike
				// Alarma, no CheckedBool value is set here.
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesOSSchema.FechaInicio))
					.InsertFieldObject.DateTime.ShowCheckBox = true;
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesOSSchema.IDPlan))
					.ComboInputMode
					= ComboInputMode.ComboBox;
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesComunicacionSchema.Sms))
					.InsertVisible = false;
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesComunicacionSchema.Llamada))
					.InsertVisible = false;
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesComunicacionSchema.LlamadaIP))
					.InsertVisible = false;
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesComunicacionSchema.Carta))
					.InsertVisible = false;
				clientesInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ClientesComunicacionSchema.WhatsApp))
					.InsertVisible = false;
				// GetTablePresentationConfig reaches the ClientesComunicacion table by its Tabla
				// member and gives that table's layout a single column.
				clientesInsertConfig.GetTablePresentationConfig(
					DebugClass.GetVarName(() => ClientesComunicacionSchema.Tabla)).
					TableLayout.
					ColumnCount = 1;
				// Six Clientes table names are split between two calls. SetVisivilidadTablas gets
				// ClientesMediosComunicacion, ClientesTarjetas and ClientesBancos.
				// SetVisivilidadTablasOneToOne gets ClientesComunicacion, ClientesAmpliado and
				// ClientesOS.
				clientesInsertConfig.
					SetVisivilidadTablas(
						DebugClass.GetVarName(() => ClientesMediosComunicacionSchema.Tabla),
						DebugClass.GetVarName(() => ClientesTarjetasSchema.Tabla),
						DebugClass.GetVarName(() => ClientesBancosSchema.Tabla));
				clientesInsertConfig.
					SetVisivilidadTablasOneToOne(
						DebugClass.GetVarName(() => ClientesComunicacionSchema.Tabla),
						DebugClass.GetVarName(() => ClientesAmpliadoSchema.Tabla),
						DebugClass.GetVarName(() => ClientesOSSchema.Tabla));

				////PROVEEDORES
				var proveedoresInsertConfig = Lg.rc.Config.
					GetDefaultInsertConfig("Proveedores");
				// Proveedores passes TableInsertMode.ForceAll instead of naming tables, as the
				// Clientes block does.
				proveedoresInsertConfig.
					SetVisivilidadTablas(TableInsertMode.ForceAll);
				proveedoresInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProveedoresComunicacionSchema.Sms))
					.InsertVisible = false;
				proveedoresInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProveedoresComunicacionSchema.Llamada))
					.InsertVisible = false;
				proveedoresInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProveedoresComunicacionSchema.LlamadaIP))
					.InsertVisible = false;
				proveedoresInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProveedoresComunicacionSchema.Carta))
					.InsertVisible = false;
				proveedoresInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProveedoresComunicacionSchema.WhatsApp))
					.InsertVisible = false;
				// FechaNacimiento is hidden on the Proveedores form along with the five
				// communication flags.
				proveedoresInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProveedoresSchema.FechaNacimiento))
					.InsertVisible = false;

				//Productos
				var productosInsertConfig = Lg.rc.Config.
					GetDefaultInsertConfig("Productos");
				// Productos is the only config in this method that sets AsignDefalutValues and any
				// DefaultValue entries.
				productosInsertConfig.AsignDefalutValues = true;
				// After a save the Productos config uses CallInsertIfSaveOk, while
				// AfterUpdateAction, set a few lines down, is Nothing, so inserts and updates end
				// differently.
				productosInsertConfig.AfterSaveAction =
					RuntimeInsertConfig.AfterSaveActions.CallInsertIfSaveOk;
				// Each of the four IDPrecioNCalcular combos is made list-only here and given 0 as
				// its default below. The four are set one by one, so they must be edited together
				// to stay alike.
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio1Calcular)).
					InsertFieldObject.Combo.DropDownStyle = ComboBoxStyle.DropDownList;
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio2Calcular)).
					InsertFieldObject.Combo.DropDownStyle = ComboBoxStyle.DropDownList;
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio3Calcular)).
					InsertFieldObject.Combo.DropDownStyle = ComboBoxStyle.DropDownList;
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio4Calcular)).
					InsertFieldObject.Combo.DropDownStyle = ComboBoxStyle.DropDownList;
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio1Calcular))
					.DefaultValue =
					0;
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio2Calcular))
					.DefaultValue =
					0;
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio3Calcular))
					.DefaultValue =
					0;
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio4Calcular))
					.DefaultValue =
					0;
				// IDUnidad defaults to 16 and is later moved to display index 3.
				productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDUnidad)).
					DefaultValue = 16;
				productosInsertConfig.AfterUpdateAction =
					RuntimeInsertConfig.AfterSaveActions.Nothing;
				// Display indexes run 3 for IDUnidad, then 7 through 22 with no gaps. The four
				// IDPrecioNCalcular fields take 7 to 10, Precio1 to Precio4Impuesto take 11 to 14,
				// the Porcentaje fields 15 to 18 and Precio1 to Precio4 take 19 to 22. Indexes 4
				// to 6 are not assigned here.
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDUnidad)), 3);
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio1Calcular)), 7);
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio2Calcular)), 8);
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio3Calcular)), 9);
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.IDPrecio4Calcular)), 10);
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio1Impuesto)), 11);
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio2Impuesto)), 12);
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio3Impuesto)), 13);
				productosInsertConfig.SetFieldDisplayIndex(productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio4Impuesto)), 14);
				productosInsertConfig.
					SetFieldDisplayIndex(
					productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio1Porcentaje)), 15);
				productosInsertConfig.
					SetFieldDisplayIndex(
					productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio2Porcentaje)), 16);
				productosInsertConfig.
					SetFieldDisplayIndex(
					productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio3Porcentaje)), 17);
				productosInsertConfig.
					SetFieldDisplayIndex(
					productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio4Porcentaje)), 18);
				productosInsertConfig.
					SetFieldDisplayIndex(
					productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio1)), 19);
				productosInsertConfig.
					SetFieldDisplayIndex(
					productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio2)), 20);
				productosInsertConfig.
					SetFieldDisplayIndex(
					productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio3)), 21);
				productosInsertConfig.
					SetFieldDisplayIndex(
					productosInsertConfig.
					GetIFC(DebugClass.GetVarName(() => ProductosSchema.Precio4)), 22);

				var productosCategoriasInsertConfig = Lg.rc.Config.
					GetDefaultInsertConfig("ProductosCategorias");
				// IDServicioAsociadoAux is hidden on the ProductosCategorias insert form.
				productosCategoriasInsertConfig.
					GetIFC(
					DebugClass.GetVarName(() => ProductosCategoriasSchema.IDServicioAsociadoAux))
					.InsertVisible = false;
				// Save runs once, after every table block, so any setting placed below this call
				// would come after the save.
				Lg.rc.Config.Save();
			}
		}
	}
}
