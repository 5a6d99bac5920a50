using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sh3Gen2.Frontend
{
	/// <summary>
	/// Zusammenfassung für TextViewerForm.
	/// </summary>
	public class CTextViewerForm : System.Windows.Forms.Form
	{
		protected Sh3Gen2.Foundation.Files.CBufferFile	m_BufferFile;

		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button ButtonOK;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A null Text loads Documentation\Folder\Key.txt under Sh3GenPath; any other value, even
		/// an empty one, is shown as given.
		/// </summary>
		public CTextViewerForm(string Text,string Folder,string Key)
		{
			//
			// Erforderlich für die Windows Form-Designer-Unterstützung
			//
			InitializeComponent();

			// The parameter Text hides the property, so this.Text is needed here; it replaces the
			// designer caption with the key.
			this.Text=Key;
			if(Text==null)
			{
				// Any failure, such as a missing file or an unset Sh3GenPath, is swallowed and
				// leaves the box empty.
				try
				{
				this.m_BufferFile=new Sh3Gen2.Foundation.Files.CBufferFile(Sh3Gen2.Services.CConfiguration.Sh3GenPath+"\\Documentation\\"+Folder+"\\"+Key+".txt");
				m_BufferFile.Read(1000);
				string[] Buffer=m_BufferFile.Buffer;
				for(int i=0;i<Buffer.GetLength(0);i++)
				{
				// Each buffered line is appended followed by a newline, so the box ends with one
				// trailing line break.
				this.richTextBox1.Text+=Buffer[i];
					this.richTextBox1.Text+="\n";
				}
				}
				catch(Exception)
				{
				}
			}
			else this.richTextBox1.Text=Text;
			// Runs in both branches, after the text is filled.
			this.CenterToParent();

		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CTextViewerForm));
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
			this.richTextBox1.Size = new System.Drawing.Size(385, 348);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			// 
			// ButtonOK
			// 
			this.ButtonOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ButtonOK.Location = new System.Drawing.Point(160, 360);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 1;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// CTextViewerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(394, 392);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.richTextBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CTextViewerForm";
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
