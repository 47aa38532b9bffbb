/*
 * Shows a fixed-size dialog with the product name and the assembly version trimmed to three parts,
 * such as 1.2.3.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace LoggerReferenceTool
{
	public partial class FormVersion : Form
	{
		public FormVersion()
		{
			InitializeComponent();
			// 製品名とバージョンはアセンブリから読む(バージョンはプロジェクトファイルで設定)
			labelProduct.Text = Application.ProductName;
			labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
		}
	}
}
