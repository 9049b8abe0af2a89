namespace Once.Data
{
    public enum RelationshipTypes
    {
        /// <summary>
        /// No es PK y por lo tanto no tiene relaciones.
        /// </summary>
        None_Root,
        /// <summary>
        /// Pk con PKs referenciados.
        /// </summary>
        Pk_Pk,
        /// <summary>
        /// Pk con FK referenciado.
        /// </summary>
        Pk_Fk,
        /// <summary>
        /// FK apuntando a un PK.
        /// </summary>
        Fk_Pk,
        /// <summary>
        /// Tabla con dos FK con restriccion compuesta de PK.
        /// </summary>
        ManyToMany,
        /// <summary>
        /// La tabla no tiene PK, por lo tanto se borra su lista de alia resuelto.
        /// </summary>
        No_PK,
        /// <summary>
        /// No tiene FK entonces no hacemos nada.
        /// </summary>
        No_Fk,
        /// <summary>
        /// FK apuntando a un PK, desde la tabla raíz o desde una relacionada (GetTablesPresentation).
        /// </summary>
        Fk_Pk_GlobalRoot,
        Fk_Pk_GlobalRelation
    }
}
