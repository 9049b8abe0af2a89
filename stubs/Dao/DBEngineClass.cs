namespace Microsoft.Office.Interop.Access.Dao { }
