using System.Data;

namespace Once.Lib
{
    /// <summary>
    /// Evalúa expresiones simples (aritméticas, comparaciones, &amp;&amp; y ||) con el motor de expresiones de DataTable.
    /// </summary>
    public static class Evaluator
    {
        public static object EvalToObject(string expresion)
        {
            string e = expresion.Replace("&&", " AND ").Replace("||", " OR ").Replace("==", "=").Replace("!=", "<>");
            using (DataTable dt = new DataTable())
                return dt.Compute(e, "");
        }

        /// <summary>
        /// Resultado como texto; los lógicos como "true" o "false".
        /// </summary>
        public static string EvalToString(string expresion)
        {
            object r = EvalToObject(expresion);
            return r is bool ? ((bool)r ? "true" : "false") : r.ToString();
        }
    }
}
