/*
 * Returns the full text of a SQL script stored as an embedded resource in this assembly.
 */
using System.IO;
using System.Reflection;

namespace Library.Migration
{
    public static class SqlQueryStore
    {
        private const string ResourceName = "Library.Migration.SQL.{0}";
        
        public static string LoadEmbeddedScript(string sqlScriptName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            
            // The script name fills {0}, so "Init.sql" is looked up as
            // Library.Migration.SQL.Init.sql.
            using (var stream = assembly.GetManifestResourceStream(string.Format(ResourceName, sqlScriptName)))
            using (var reader = new StreamReader(stream))
            {
                var result = reader.ReadToEnd();
                
                return result;
            }
        }
    }
}
