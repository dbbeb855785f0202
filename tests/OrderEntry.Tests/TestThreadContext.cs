using System.Threading;
using System.Windows.Forms;

namespace Enterprise.Tests
{
    /// <summary>
    /// Posts to this test thread's window queue, as the program's UI thread's context does. Mono's
    /// WindowsFormsSynchronizationContext posts through one control made on the first thread that
    /// made a control (an earlier test's, whose queue no one pumps), and installs itself with every
    /// new control while AutoInstall is on.
    /// </summary>
    public class TestThreadContext : SynchronizationContext
    {
        readonly Control control = new Control();

        public TestThreadContext()
        {
            control.CreateControl();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            control.BeginInvoke(d, new object[] { state });
        }
    }
}
