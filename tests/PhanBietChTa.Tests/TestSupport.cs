using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GlobalValues;
using NUnit.Framework;

namespace PhanBietChTa.Tests
{
    /// <summary>
    /// Sets the program up as Program.Main does, with the data beside the test assembly, and
    /// reaches the forms' private handlers and controls.
    /// </summary>
    [SetUpFixture]
    public class TestSupport
    {
        public static string AppDir = Path.GetDirectoryName(typeof(TestSupport).Assembly.Location);

        [SetUp]
        public void StartProgram()
        {
            gValues.mAppPath = AppDir + @"\Common";
            typeof(frmRecord).Assembly.GetType("PhanBietChTa.Program").GetField("XulyKT").SetValue(null, new VietnameseTextProcessor());
        }

        public static T Get<T>(object obj, string field)
        {
            return (T)obj.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public static void Call(object obj, string handler)
        {
            obj.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs action; the first form of the given type (a message box: "MessageBoxForm") that it
        /// opens is closed, and its text returned.
        /// </summary>
        public static string CloseForm(string type, Action action)
        {
            string text = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == type)
                    {
                        FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        text = message == null ? f.Text : (string)message.GetValue(f);
                        timer.Stop();
                        f.Close();
                        return;
                    }
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }
    }
}
