using System;
using System.Data.SQLite;
using System.Reflection;

namespace Enterprise.Tests
{
    /// <summary>
    /// What midetor.exe.config's binding redirect does for the program: the SQLite version the sync
    /// checks for is the one shipped.
    /// </summary>
    public static class SQLiteBinding
    {
        public static void Redirect()
        {
            AppDomain.CurrentDomain.AssemblyResolve += delegate (object s, ResolveEventArgs e)
            {
                return new AssemblyName(e.Name).Name == "System.Data.SQLite" ? typeof(SQLiteConnection).Assembly : null;
            };
        }
    }
}
