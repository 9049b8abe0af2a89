namespace Once.Data
{
    /// <summary>
    /// Define la forma en que se aplican los comodines API (*) o () en una consulta realizada por el control de busqueda especial RuntimeControls.Combo
    /// </summary>
    public enum WildcardTypes
    {
        /// <summary>
        /// Se agregan comodines por derecha [DEFAULT]
        /// </summary>
        right,
        /// <summary>
        /// Se agregan comodines por la izquierda
        /// </summary>
        left,
        /// <summary>
        /// Se agregan comodines a ambos lados de la consulta
        /// </summary>
        leftRight,
        /// <summary>
        /// La consulta no presenta comodines
        /// </summary>
        noWildcard,
        /// <summary>
        /// Sin comodines en AppendWildCardCharacter: sus llamadas buscan por ID, donde un comodín rompe el SQL
        /// </summary>
        EndsWith,
        MatchStartOfString,
        No = noWildcard,
        None = noWildcard,
        /// <summary>
        /// Comienza con: comodín por derecha
        /// </summary>
        STARTED_WITH = right
    }
}
