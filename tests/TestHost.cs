using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using H0807MTA;
using Mono.Data.Sqlite;
using Xunit;

// The tests share one database, one settings file and the program's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace H0807MTA.Tests
{
    // Runs the program as Main does, on a new database made from the shipped schema.
    public static class TestHost
    {
        public static string AppDir => AppDomain.CurrentDomain.BaseDirectory;

        // The running host form (set by Run).
        public static mFrmH0807MTA Host;

        // A new database from DB/H0807MTA.sql, at the file the shipped settings name.
        public static void NewDatabase()
        {
            string db = Path.Combine(AppDir, "DB", "H0807MTA.db");
            if (File.Exists(db)) File.Delete(db);
            Sql(File.ReadAllText(Path.Combine(AppDir, "DB", "H0807MTA.sql")));
        }

        public static void Sql(string sql)
        {
            using (var cnn = new SqliteConnection("Data Source=" + Path.Combine(AppDir, "DB", "H0807MTA.db")))
            {
                cnn.Open();
                using (var cmd = cnn.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
            }
        }

        // Starts the program (Application.Run of the host form); once the range screen is up,
        // runs body on it, then presses F1 so the program ends as a user would end it.
        public static void Run(Action<Frmプリント範囲.mFrmプリント範囲> body)
        {
            // The host drops the shared objects when it closes; the module's initialisers make them anew.
            typeof(ModH0807MTAA_Main).TypeInitializer.Invoke(null, null);
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var f = ModH0807MTAA_Main.gFrmプリント範囲;
                if (f == null || !f.Visible) return;
                timer.Stop();
                try { body(f); } catch (Exception ex) { failure = ex; }
                if (ModH0807MTAA_Main.gFrmプリント範囲 != null) Key(f, Keys.F1);
            };
            timer.Start();
            Host = new mFrmH0807MTA();
            Application.Run(Host);
            timer.Dispose();
            if (failure != null) throw new Exception("test body failed: " + failure.Message, failure);
        }

        // Presses a key on a form as the keyboard does (KeyDown through the form's key preview).
        public static void Key(Control c, Keys k) => Raise(c, "OnKeyDown", new KeyEventArgs(k));

        // Leaves a box as the focus moving away does.
        public static void Leave(Control c) => Raise(c, "OnLeave", EventArgs.Empty);

        // Calls a private member of the host form's code (a step of the first commit's own flow).
        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        static void Raise(Control c, string method, EventArgs e) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
    }
}
