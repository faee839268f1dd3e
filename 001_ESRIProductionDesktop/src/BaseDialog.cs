using System;
using System.Windows.Forms;

namespace ESRI.Production.Desktop
{
	/// <summary>
	/// The form a desktop dialog derives from: shown modal over the window handle it is given, or
	/// modeless, and reporting whether the user cancelled it.
	/// </summary>
	public class BaseDialog : Form, ESRI.Production.Engine.IDialog
	{
		/// <summary>true until the dialog is confirmed</summary>
		protected bool m_blnWasCanceled = true;

		public bool WasCanceled
		{
			get { return m_blnWasCanceled; }
		}

		/// <summary>Shows the dialog modal over the window of the handle (none when it is not a form's).</summary>
		public void DoModal(int Hwnd)
		{
			ShowDialog(Control.FromHandle(new IntPtr(Hwnd)));
		}

		public void DoModeless()
		{
			Show();
		}

		public string DialogText
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
