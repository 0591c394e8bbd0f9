/*
 * A LinkLabel that opens its LinkURL when clicked. The constructor calls InitializeComponent,
 * which attaches the click handler, so LinkURL must be set before the user clicks.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace LifeSaverApp
{
	public class ucActiveLinkLabel : System.Windows.Forms.LinkLabel
	{
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.SuspendLayout();
			
			this.LinkClicked += new LinkLabelLinkClickedEventHandler(ucActiveLinkLabel_LinkClicked);
			
			this.ResumeLayout(false);
		}
		#endregion
		
		
		public ucActiveLinkLabel()
		{
			InitializeComponent();
		}
		
		private string _linkURL;
		
		public string LinkURL
		{
			get
			{
				return this._linkURL;
			}
			set
			{
				this._linkURL = value;
			}
		}
		
		private void ucActiveLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// LinkURL is handed unchanged to Process.Start.
			Process.Start(LinkURL);
		}
	}
}
