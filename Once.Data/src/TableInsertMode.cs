namespace Once.Data
{
    /// <summary>
    /// Insert method used by Once.Data.Table insert row mehod.
    /// </summary>
    public enum TableInsertMode
    {
        /// <summary>
        /// [DEFAULT Mode] Is the normal imode where you insert data with given fields and values.
        /// </summary>
        Table,
        /// <summary>
        /// [One-To-One & One-To-One-Derived]  Is the inherit insert table mode. Used When you have a table A and you need add some no relevant twoo reference table B.
        /// </summary>
        Table_OneToOne,
        /// <summary>
        /// [One-To-One-Derived (Left)]  The normal Runtime Insert behabiour tag all referenced tables by left properly. It allow you tò configure DBNull values using tag [i]JoinTo
        /// </summary>
        Table_OneToOne_Left,
        // Nombres con que lo llaman los formularios: solo la tabla, o la tabla con sus uno a uno
        Normal = Table,
        Default = Table,
        InsertForm = Table,
        AllowAllForms = Table_OneToOne,
        ForceAll = Table_OneToOne,
        MAXIMIZED = Table_OneToOne
    }
}
