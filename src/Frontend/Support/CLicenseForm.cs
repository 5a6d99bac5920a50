/*
 * Shows a fixed-size dialog with a read-only rich text box holding the license notice and an OK
 * button that closes the form. The constructor runs InitializeComponent first, so the text box
 * exists before the notice is built in a local string and assigned to it. Dispose releases the
 * designer container only when disposing explicitly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sh3Gen2.Frontend
{
	/// <summary>
	/// Zusammenfassung für LicenseForm.
	/// </summary>
	public class CLicenseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button ButtonOK;
		/// <summary>
		/// Stays null because InitializeComponent never creates it, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CLicenseForm()
		{
			//
			// Erforderlich für die Windows Form-Designer-Unterstützung
			//
			InitializeComponent();

			this.CenterToParent();
			// This local Text hides the form's Text property, so the caption set in
			// InitializeComponent stays unchanged; only the rich text box receives the notice.
			string Text="";


            Text +='\n';
            Text+="Permission is granted to anyone to use this software, modify and redistribute it freely, subject to the following restrictions:";
            Text+='\n';
            Text+='\n';
            Text+="1. This software is freeware. Therefore it must not be used in commercial products.";
            Text+='\n';
            Text+='\n';
            Text+="2. The origin of this software must not be misrepresented; "+
				"you must not claim that you wrote the original software.";
            Text+='\n';
            Text+='\n';
			
			
			Text+="3. This notice must not be removed or altered from the distribution package.";
            Text+='\n';
			
			Text+='\n';
			Text+="THE PROGRAM IS DISTRIBUTED "+'"'+"AS IS"+'"'+". NO WARRANTY OF ANY KIND IS EXPRESSED OR IMPLIED. "+
				"YOU USE AT YOUR OWN RISK. IN NO CASE WILL THE AUTHOR OR THE AGENTS OF THE AUTHOR BE "+
				"LIABLE FOR DATA LOSS, DAMAGES, LOSS OF PROFITS OR ANY OTHER KIND OF LOSS "+
				"WHILE USING OR MISUSING THIS SOFTWARE.";
			Text+='\n';
			Text+='\n';
			Text+="Berlin, 16. January 2006";
			Text+='\n';

			this.richTextBox1.Text=Text;


		}


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
		/// nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CLicenseForm));
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// richTextBox1
			// 
			this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
			this.richTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.richTextBox1.Location = new System.Drawing.Point(4, 4);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(340, 348);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			// 
			// ButtonOK
			// 
			this.ButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ButtonOK.Location = new System.Drawing.Point(144, 360);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 1;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// CLicenseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(348, 392);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.richTextBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CLicenseForm";
			this.Text = "Lizenztext";
			this.ResumeLayout(false);

		}
		#endregion

		private void ButtonOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
