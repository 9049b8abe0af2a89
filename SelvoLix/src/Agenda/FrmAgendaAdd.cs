/*
 * A window that hosts one agenda module whose AgendaAdd panel is seeded with a date. The public
 * entry points find the hosted controls by name with a recursive Controls.Find and take the first
 * match, so they throw when no control of that name exists. AddNew starts a blank record,
 * optionally presetting a client or pet, and UpdateReg loads a record by key and switches to edit
 * mode. Saves in the module are routed to the base form's regABM handling.
 */
using System;
using System.Windows.Forms;
using SelvoLix.Properties;
using Once.LogicaGlobal;

namespace SelvoLix.Agenda
{
    using Once.LogicaGlobal.Template;
    using Once.Data.RuntimeControls;

    public partial class FrmAgendaAdd : AddForm
    {
        string titulo;
        internal void AddNew()
        {
            ((RuntimeInsert)Controls.Find("runtimeInsert1", true)[0]).New();
        }
        internal void AddNew(string idCliente)
        {
            AddNew();
            ((AgendaAdd)Controls.Find("AgendaAdd",true)[0]).SetCliente(idCliente);
        }
        internal void AddNewSetMascota(string idMascota)
        {
            AddNew();
            ((AgendaAdd)Controls.Find("AgendaAdd", true)[0]).SetMascota(idMascota);
        }
     
        internal void UpdateReg(Object id)
        {
            RuntimeInsert ri = ((RuntimeInsert)Controls.Find("runtimeInsert1", true)[0]);
            ri.LoadPk(id);
            ri.Edit();
        }

        public FrmAgendaAdd()
        {
            InitializeComponent();
        }
        public FrmAgendaAdd(string titulo, System.Drawing.Icon icono, DateTime fecha)
            : base(titulo, icono)
        {
            InitializeComponent();
            Modulo modulo = new Modulo(
                Resources.Agenda_Agenda,
                Resources.Agenda11,
                Resources.Agenda10,
                new AgendaAdd(fecha), (int)CodigoModulos.agenda);
            modulo.modulo.regABM += AddForm_RegABM;
            AddModulo(modulo);
            Activated += FrmAgendaAdd_Activated;
            // The title is captured once, after the base constructor and the module are set up, so
            // each activation rebuilds the caption from it.
            this.titulo = this.Text;
        }

        void FrmAgendaAdd_Activated(object sender, EventArgs e)
        {
            // The caption gets today's long date with its first letter upper-cased and a final
            // period; it uses the current day, not the date passed to the constructor.
            this.Text = this.titulo + " - " + DateTime.Now.Date.ToLongDateString().Substring(0, 1).ToUpper() + DateTime.Now.Date.ToLongDateString().Substring(1) + ".";
        }
    }
}
