using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
namespace ZalroVia.GaugeExplorer.Helper
{
	/// <summary>
	/// Summary description for SelectImageFileEditor.
	/// </summary>
	public class SelectImageFileEditor : System.Drawing.Design.UITypeEditor
	{
		// Displays the UI for value selection.
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Return the editing style of Modal
			if( context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.Modal; 
			} 
			return base.GetEditStyle(context);
		}
		private IWindowsFormsEditorService _Service = null;

		// Displays the dialog.
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			_Service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (_Service != null)
			{
				OpenFileDialog ed = new OpenFileDialog();

				// The property must hold a string, or this cast throws. The current value is used
				// as the start folder.
				string l_Path = (string)value;
				if (l_Path != null && l_Path.Length > 0)
				{
					ed.InitialDirectory = l_Path;
				}
				
				// Filter pairs are "description|patterns". FilterIndex is 1-based, so the image
				// filter is the default.
				ed.Filter = "image files (*.bmp;*.jpg;*.gif)|*.bmp;*.jpg;*.gif|All files (*.*)|*.*";
				ed.FilterIndex = 1;
				ed.RestoreDirectory = true;
				if (ed.ShowDialog() == DialogResult.OK)
				{
					// Cancel falls through to base.EditValue, which keeps the value as it was.
					return ed.FileName;
				}
			}
			// If not OK is pressed, then return the value directly.
			return base.EditValue(context, provider, value);
		}
	}
}
