// Stand-in for the Produire runtime's WinForms controls: only the message notifier.
using System.Reflection;
using System.Windows.Forms;
[assembly: AssemblyVersion("1.0.0.0")]

namespace Produire.CoreLibrary {
	public class WinFormMessageNotifier : Produire.IMessageNotifier {
		public void Show(string text,string title) {
			MessageBox.Show(text,title);
		}
	}
}
