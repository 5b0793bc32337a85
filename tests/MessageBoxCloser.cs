using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOLOR.Amelia.Tools.ToolCommon.Tests
{
    /// <summary>
    /// Runs a call that may show a message box, closing every open form with a Windows Forms Timer
    /// </summary>
    internal static class MessageBoxCloser
    {
        /// <summary>
        /// Runs the call; boxesClosed tells how many forms the timer closed
        /// </summary>
        public static T Run<T>(Func<T> call, out int boxesClosed)
        {
            int closed = 0;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        form.Close();
                        closed++;
                    }
                };
                timer.Start();
                T result = call();
                boxesClosed = closed;
                return result;
            }
        }
    }
}
