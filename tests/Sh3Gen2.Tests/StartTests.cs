/*
 * Starts Sh3Gen2.exe under mono with a malformed date and checks its usage output and exit code.
 * It also opens the licence dialog and the text viewer and checks the text of their single
 * RichTextBox.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using Sh3Gen2.Frontend;

namespace Sh3Gen2.Tests
{
	/// <summary>
	/// Sh3Gen2.exe's command lines and its two dialogs (under Xvfb).
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void DateNotInYyyymmddPrintsTheUsageLine()
		{
			// The date is not in yyyymmdd form, so the program should print its usage line and
			// stop.
			ProcessStartInfo Start = new ProcessStartInfo("mono", "Sh3Gen2.exe Campaign 1940-06-15");
			Start.WorkingDirectory = CTestCampaign.Folder;
			Start.UseShellExecute = false;
			Start.RedirectStandardOutput = true;

			using (Process Sh3Gen = Process.Start(Start))
			{
				// Standard output is read to the end before WaitForExit, so the child never blocks
				// on a full pipe.
				string Output = Sh3Gen.StandardOutput.ReadToEnd();
				Sh3Gen.WaitForExit();

				Assert.Equal(1, Sh3Gen.ExitCode);
				Assert.StartsWith("Usage: Sh3Gen2.exe <Campaign> <yyyymmdd>", Output);
			}
		}

		[Fact]
		public void LicenseFormShowsTheLicenceText()
		{
			using (CLicenseForm Form = new CLicenseForm())
			{
				Form.Show();
				Assert.Contains("This software is freeware.", Form.Controls.OfType<RichTextBox>().Single().Text);
			}
		}

		[Fact]
		public void TextViewerShowsADocumentationFileOrTheGivenText()
		{
			CTestCampaign.Configure();
			// With no text given, the viewer shows the documentation file for the key "Help" and
			// uses "Usage" as its title.
			using (CTextViewerForm Form = new CTextViewerForm(null, "Help", "Usage"))
			{
				Form.Show();
				Assert.Equal("Usage", Form.Text);
				Assert.Contains("Sh3Gen2.exe view <Folder> <Key>", Form.Controls.OfType<RichTextBox>().Single().Text);
			}
			// With text given, that text is shown; here the form is checked without being shown.
			using (CTextViewerForm Form = new CTextViewerForm("Given text", null, "Note"))
			{
				Assert.Equal("Given text", Form.Controls.OfType<RichTextBox>().Single().Text);
			}
		}
	}
}
