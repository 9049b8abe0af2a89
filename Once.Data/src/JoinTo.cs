namespace Once.Data
{
    public enum JoinTo 
    {
        //PK o FK "Y" PK o FK
        Join_Fks_Pks,
        //PK "Y" PK
        Join_Pk_Pks,
        //PK "Y" FK
        Join_Pk_Fks,
        //PK "Y" PK "Y" FK
        Join_All
    }
}
