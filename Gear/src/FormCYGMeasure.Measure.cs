using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using PCDLRN;

namespace RalraNor.Gear
{
	public partial class FormCYGMeasure : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts a measuring run: applies the values, then (PC-DMIS started if needed) generates
		/// the measuring part program, executes it, reads the hits back into the gear and, when
		/// asked, evaluates the gear at once.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Values are applied first, so they are kept even when the run is refused below.
			if (!OnApply()) return;
			if (IsGearBusyNow()) return;
			if (!AreInputFilesValid()) return;

			FormMain parent = (FormMain)this.MdiParent;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			parent.isDirty = parent.isDirty || isDirty;
			parent.UpdateCaption();
			parent.UpdateItemsTree();

			if (this.WindowState == FormWindowState.Maximized)
				parent.isSubWindowMaximized = true;
			else if (this.WindowState == FormWindowState.Normal)
				parent.isSubWindowMaximized = false;
			if (!parent.isSubWindowMaximized)
				this.Hide();
			EnableControls(false);

			if (parent.pcdApplication == null)
			{
				parent.isPcdmisLoading = true;
				parent.failLoadingPcdmis = false;
				StartPcdmis();
			}
			if (parent.pcdApplication == null)
			{
				parent.lblMessage.Text = rm.GetString("FailToStartPcdmis");
				EnableControls(true);
				this.Show();
				return;
			}
			if (parent.pcdMachine == null)
			{
				parent.pcdMachine = GetActiveMachine(parent.pcdApplication);
			}

			// The nominal geometry (base circle, thickness, point counts) must be current.
			CalcValues();

			bool ok = true;
			if (chkGenerate.Checked)
			{
				ok = CreateGearProgram();
			}
			if (ok && chkMeasure.Checked)
			{
				ok = MeasureGear();
				if (ok)
				{
					parent.CylinderGearMeasured(chkAutoEval.Checked);
				}
				else
				{
					MessageBox.Show(rm.GetString("MeasurementFails"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			EnableControls(true);
			parent.tssMessage.Text = rm.GetString("Idle");
			parent.isMeasureWindowOpened = true;
			this.Show();
		}

		/// <summary>
		/// Executes the measuring program (the one generated in this session, otherwise the file
		/// is opened) and reads its hits into the gear. True when both succeeded.
		/// </summary>
		private bool MeasureGear()
		{
			FormMain parent = (FormMain)this.MdiParent;
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			// Same file name as CreateGearProgram gives the program.
			string prgName = new FileInfo(parent.mesCylGear.measParams.PartProgramFile.Trim()).FullName.ToLower();
			if (!prgName.Contains(".prg"))
				prgName += ".prg";
			PCDLRN.PartProgram program = (prtWrapper != null) ? prtWrapper.partProgram : null;
			if (program == null || parent.pcdApplication.ActivePartProgram != program)
			{
				try
				{
					program = parent.pcdApplication.PartPrograms.Open(prgName, "CMM1");
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				prtWrapper = new PartProgramWrapper(program, true);
				actPartProgram = program;
			}

			program.OnObjectExecuted += new CommandEventHandler(GearHXPartProgram_OnObjectExecuted);
			if (parent.pcdMachine != null)
				parent.pcdMachine.Command += new MachineCommandHandler(pcdMachine_Command);
			ExecuteProcess(rm.GetString("MeasureGearInProgress"));
			program.OnObjectExecuted -= new CommandEventHandler(GearHXPartProgram_OnObjectExecuted);
			if (parent.pcdMachine != null)
				parent.pcdMachine.Command -= new MachineCommandHandler(pcdMachine_Command);
			if (!parent.isSuccessful)
				return false;

			// The hits are read on a worker thread; isBusyNow is cleared when it is done.
			parent.isSuccessful = false;
			parent.isBusyNow = true;
			Thread reader = new Thread(new ThreadStart(GetDataFromPartProgram));
			reader.Start();
			while (parent.isBusyNow)
			{
				System.Windows.Forms.Application.DoEvents();
			}
			return parent.isSuccessful;
		}

		/// <summary>
		/// The probe file must exist when a program is generated, the alignment file when one is
		/// given, and the folder of the part program must exist.
		/// </summary>
		private bool AreInputFilesValid()
		{
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			string tmp = txtCYGProgramFile.Text.Trim();
			if (tmp == string.Empty || !new FileInfo(tmp).Directory.Exists)
			{
				MessageBox.Show(rm.GetString("LocationPartProgramNotExist"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (chkGenerate.Checked && !File.Exists(txtCYGPrbFile.Text.Trim()))
			{
				MessageBox.Show(rm.GetString("PrbFileNotExist"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			tmp = txtCYGAlnFile.Text.Trim();
			if (tmp != string.Empty && !File.Exists(tmp))
			{
				MessageBox.Show(rm.GetString("AlnFileNotExist"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
	}
}
