/*
 * Property-grid editor that chooses a page file in a modal file dialog, with no painted preview.
 * EditValue prefills the dialog from the current value and wraps the chosen file name in a new
 * PageWrapper.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;


namespace Drareno.Pages.Design
{  
  public class PageWrapperEditor: UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override bool GetPaintValueSupported(ITypeDescriptorContext context)
    {            
      return false;
    }
        
    public override object EditValue(
      ITypeDescriptorContext context, 
      IServiceProvider provider,
      object value)
    {            
      // Only a string value prefills the dialog; any other value, such as a PageWrapper, starts
      // with an empty name.
      string page = (value as string);

      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Title = "Select a Page...";
      ofd.FileName = (page != null) ? page : "";
      ofd.Filter = "Page (*.xml)|*.xml|All Files (*.*)|*.*";
      ofd.FilterIndex = 0;
      ofd.DefaultExt = ".xml";
      ofd.AddExtension = true;
      // The dialog accepts only an existing file, so a confirmed name points at a file that
      // existed when chosen.
      ofd.CheckFileExists = true;
      ofd.CheckPathExists = true;    
      ofd.Multiselect = false; 
      
      DialogResult res = ofd.ShowDialog();
      
      // Cancelling returns the old value, so the property is kept.
      string pageName = (res == DialogResult.OK) ? ofd.FileName : null;
      
      return(pageName != null) ? new PageWrapper(pageName) : value;
    }
  } 
}
