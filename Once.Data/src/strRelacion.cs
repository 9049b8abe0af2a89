namespace Once.Data
{
    /// <summary>
    /// Campo relacionado que devuelve Mind.GetCamposRelacionados: campo y tabla (puerto) del otro lado, tipo de relación y si es forzada.
    /// </summary>
    internal struct strRelacion
    {
        public string campo;
        public string puerto;
        public RelationshipTypes tipo;
        public bool forzada;

        public strRelacion(string campo, string puerto, RelationshipTypes tipo, bool forzada)
        {
            this.campo = campo;
            this.puerto = puerto;
            this.tipo = tipo;
            this.forzada = forzada;
        }
    }
}
