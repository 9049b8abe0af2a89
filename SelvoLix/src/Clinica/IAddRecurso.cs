/*
 * Members a host implements so callers reach its FlowLayoutPanel, add button, AddPanel, a table
 * name, and MascotasClinica ID and save.
 */
using System.Windows.Forms;
using Once.LogicaGlobal.Template;

namespace SelvoLix.Clinica {
    public interface IAddRecurso {
        FlowLayoutPanel GetFlowLayout();
        object GetIDMascotasClinica();
        object SaveMascotasClinica();
        Button GetBtnAddRecurso();
        AddPanel GetAddPanel();
        string GetTablaEntidadI();
    }
}
