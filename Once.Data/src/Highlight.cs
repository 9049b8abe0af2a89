using System;

namespace Once.Data
{
    /// <summary>
    /// Resalte de los campos con error en el RuntimeInsert (RuntimeInsertConfig); no tiene opciones propias.
    /// </summary>
    [Serializable()]
    public class Highlight
    {
    }
}
