/*
 * Adds three design-time commands to a StarReport control: load a layout, save a layout and
 * preview the report. All three share one handler, which tells them apart by the verb's text and
 * works on the control the designer is attached to.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace UniverseReport
{
	/// <summary>
	/// Designer class for StarReport class
	/// </summary>
	public class StarReportDesigner : ControlDesigner
	{
		DesignerVerbCollection verbs = new DesignerVerbCollection();

		/// <summary>
		/// Default constructor
		/// </summary>
		public StarReportDesigner()
			:base()
		{
			//Add some verbs to the collection that will show up in the property grid when looking at the 
			//StarReport class
			verbs.Add(new DesignerVerb("Load Layout...",new EventHandler(VerbClicked)));
			verbs.Add(new DesignerVerb("Save Layout...",new EventHandler(VerbClicked)));
			verbs.Add(new DesignerVerb("DisplayReport",new EventHandler(VerbClicked)));
		}

		/// <summary>
		/// Return the colleciton of DesignerVerb's so they can be displayed in the property grid
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				return verbs;
			}
		}

		private void VerbClicked(object sender,EventArgs e)
		{
			//sender is the verb clicked
			
			StarReport sr = (StarReport)Control;//Control is defined in ControlDesigner

			// The cast before this switch assumes the designer is attached to a StarReport.
			// Matching is on the exact display text, so renaming a verb in the constructor without
			// changing its case here makes the click do nothing.
			switch(((DesignerVerb)sender).Text)
			{
				case "Save Layout...": 
					// Each click builds a new modal dialog and gives it this same StarReport
					// instance, so loads and saves act on the control being designed.
					frmSaveLayout saveForm = new frmSaveLayout();
					saveForm.StarReport = sr;//Set the StarReport property so that the frmSaveLayout
					//class has a reference to the instance of StarReport we are looking at in the
					//property grid.

					saveForm.ShowDialog();
					saveForm.Dispose();
					break;
				case "Load Layout...":

					frmLoadLayout loadForm = new frmLoadLayout();
					loadForm.StarReport = sr;//Set the StarReport property so that the frmLoadLayout
					//class has a reference to the instance of StarReport we are looking at in the
					//property grid
					loadForm.ShowDialog();
					loadForm.Dispose();
					break;
				
				case "DisplayReport":
					sr.PrintReport(null,PrintPageDisplay.PREVIEW);
					break;
			}

			//This will cause the property grid to refresh itself and will therefore 
			//cause the verbs that are displayed in the property grid to change to reflect
			//the verbs that are in our collection.
			TypeDescriptor.GetProperties(typeof(StarReport));

        }
	}
}
