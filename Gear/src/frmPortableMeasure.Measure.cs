/*
 * Drives a portable-arm measuring run through the same shared flags of the main window as
 * FormVisionMeasure: busy check, apply, probe check, start of the measuring application and
 * machine, then build and measure. Execution and hit reading each run on their own worker thread
 * while the UI thread pumps messages until isExecuting or isBusyNow clears. Program and machine
 * event handlers are attached only for the execution and removed after it.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using PCDLRN;

namespace RalraNor.Gear
{
	public partial class frmPortableMeasure : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts a portable-arm measuring run, as the CMM measure window does: applies the
		/// values, starts PC-DMIS when needed, generates the measuring program, executes it
		/// (the saved program is opened again when it was closed after generation), reads the
		/// hits back and, when asked, evaluates the gear.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(MdiParent);
			ResourceManager resManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			// A click during a run or startup is ignored before anything is applied.
			if (formMain.isExecuting || formMain.isPcdmisLoading)
				return;
			try
			{
				OnApply();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, resManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The probe file is required only when the program is built.
			if (!File.Exists(txtProbeFile.Text.Trim()) && chkGenerate.Checked)
			{
				MessageBox.Show(resManager.GetString("PrbFileNotExist"), resManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			formMain.isDirty = formMain.isDirty || isDirty;
			formMain.UpdateCaption();
			formMain.UpdateItemsTree();

			if (WindowState == FormWindowState.Maximized)
				formMain.isSubWindowMaximized = true;
			else if (WindowState == FormWindowState.Normal)
				formMain.isSubWindowMaximized = false;
			if (!formMain.isSubWindowMaximized)
				Hide();
			EnableControls(false);

			// isPcdmisLoading is set before starting and the failure flag cleared, so StartPcdmis
			// begins from a clean state.
			if (formMain.pcdApplication == null)
			{
				formMain.isPcdmisLoading = true;
				formMain.failLoadingPcdmis = false;
				StartPcdmis();
			}
			// Checked again because starting may leave no application.
			if (formMain.pcdApplication != null)
			{
				// The machine is looked up only once and then kept by the main window.
				if (formMain.pcdMachine == null)
					formMain.pcdMachine = GetActiveMachine(formMain.pcdApplication);
				CalcValues();

				bool ok = true;
				if (chkGenerate.Checked)
					ok = CreateGearProgram();
				if (ok && chkMeasure.Checked)
				{
					if (MeasureGear())
					{
						formMain.CylinderGearMeasured(chkAutoEval.Checked);
					}
					else
					{
						MessageBox.Show(resManager.GetString("MeasurementFails"), resManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				formMain.lblMessage.Text = resManager.GetString("FailToStartPcdmis");
			}

			EnableControls(true);
			formMain.tssMessage.Text = resManager.GetString("Idle");
			formMain.isMeasureWindowOpened = true;
			Show();
		}

		/// <summary>Executes the measuring program and reads its hits; true when both succeeded.</summary>
		private bool MeasureGear()
		{
			FormMain formMain = (FormMain)(MdiParent);
			ResourceManager resManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			// Same file name as CreateGearProgram gives the program.
			string partPath = new FileInfo(formMain.mesCylGear.measParams.PartProgramFile.Trim()).FullName.ToLower();
			// For "C:\Parts\Gear" the path becomes "c:\parts\gear.prg".
			if (!partPath.Contains(".prg"))
				partPath += ".prg";
			PCDLRN.PartProgram program = (prtWrapper != null) ? prtWrapper.partProgram : null;
			if (program == null || formMain.pcdApplication.ActivePartProgram != program)
			{
				program = formMain.pcdApplication.PartPrograms.Open(partPath, "CMM1");
				prtWrapper = new PartProgramWrapper(program, true);
				actPartProgram = program;
			}

			// The handlers are attached before the worker starts and removed once the loop ends,
			// so events only reach this window during its own run.
			program.OnObjectExecuted += new CommandEventHandler(GearHXPartProgram_OnObjectExecuted);
			if (formMain.pcdMachine != null)
				formMain.pcdMachine.Command += new MachineCommandHandler(pcdMachine_Command);
			program.ExecuteDialogVisible = formMain.isPcdmisVisible;
			formMain.lblMessage.Text = resManager.GetString("MeasureGearInProgress");

			formMain.isSuccessful = false;
			formMain.isExecuting = true;
			Thread worker = new Thread(new ThreadStart(ExecutingPartProgram));
			worker.Start();
			while (formMain.isExecuting)
				System.Windows.Forms.Application.DoEvents();

			program.OnObjectExecuted -= new CommandEventHandler(GearHXPartProgram_OnObjectExecuted);
			if (formMain.pcdMachine != null)
				formMain.pcdMachine.Command -= new MachineCommandHandler(pcdMachine_Command);
			program.ExecuteDialogVisible = true;
			formMain.lblMessage.Text = string.Empty;
			// Hits are read only after a successful execution.
			if (!formMain.isSuccessful)
				return false;

			// Reading uses its own flag, isBusyNow, and clears isSuccessful again so the result
			// reflects the read alone.
			formMain.isSuccessful = false;
			formMain.isBusyNow = true;
			Thread reader = new Thread(new ThreadStart(GetDataFromPartProgram));
			reader.Start();
			while (formMain.isBusyNow)
				System.Windows.Forms.Application.DoEvents();
			return formMain.isSuccessful;
		}
	}
}
