/*
 * Starts the program: builds the App, titles message boxes with its name and enters it; the
 * overriding Main runs AppForm until closed.
 */
using System;
using System.Windows.Forms;

using LR.App;
using LR.Windows.Forms;

namespace Shell.NET.GrepW {
	public class App : CmdLineApp {
		[STAThread]
		static void Main(String[] args) {
			
			CmdLineApp app = new App();
			MsgBox.MSGBOX_TITLE = app.APP_NAME;
			app.Enter(args);		
        }

		protected App() : base(false) { 
		}

		protected override int Main() {
			Application.Run(new AppForm(m_config, this));		
			return 0;
		}
	}

}
