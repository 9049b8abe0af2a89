namespace Once.Data
{
    /// <summary>
    /// Null is the default because it is the first member, value zero.
    /// </summary>
    public enum DeleteTypes
    {
        /// <summary>
        /// [DEFAULT]. Delete data from the main destination entry table if all the other required validation pass.
        /// </summary>
        Null,
        /// <summary>
        /// Delete DB records in the main destination entry table and also in all ocurrences in the inherited tables (One-To-One-Derived and One-To-One)
        /// </summary>
        Delete,
        /// <summary>
        /// Like Delete but also delete records in the referenced tables by foreign keys in some One-To-One-Derived table.
        /// </summary>
        DeleteRelated,
        PermitirEliminar = Delete
    }
}
