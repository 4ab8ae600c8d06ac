/*
 * Fills the teeth-number lists for profile, lead, tip circle and root circle measurements, tidies
 * typed lists when focus leaves them, derives default measurement diameters and Z positions from
 * the gear data boxes, and opens the lead K-chart dialog held by the MDI parent. Teeth lists are
 * comma-separated text in which a hyphen marks an inclusive range, as in "1-5,9". The four fill
 * methods all read the shared teeth count box, the complete-gear radio button and the partial
 * range box, and use CalcTeethListString for numeric counts. The four default-parameter methods
 * repeat one pitch-diameter calculation and write fixed-point text with four decimals; three of
 * them then call their section's tolerance button handler.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear
{
	public partial class FormCYGDefine : Form
	{
		/// <summary>
		/// Hands the lead K-chart settings to the dialog kept on the MDI parent and shows it.
		/// Nothing happens while the parent reports it is executing or loading. The maximized state
		/// is recorded on the parent so the dialog can open the same way; a minimized form leaves
		/// the earlier flag as it was.
		/// </summary>
		private void btnKChartLead_Click(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			if (formMain.isExecuting || formMain.isPcdmisLoading)
			{
				return;
			}
			if (base.WindowState == FormWindowState.Maximized)
			{
				formMain.isSubWindowMaximized = true;
			}
			else if (base.WindowState == FormWindowState.Normal)
			{
				formMain.isSubWindowMaximized = false;
			}
			// The dialog and the lead settings are created only once. Later clicks reuse
			// both, so values the user set earlier are kept.
			if (formMain.frmKChartLead == null)
			{
				formMain.frmKChartLead = new FormKChartLead(formMain);
				if (this.KChartSettingLead == null)
				{
					this.KChartSettingLead = new CYGKChartLead();
				}
				formMain.frmKChartLead.KChartSetting = this.KChartSettingLead;
			}
			// This form is hidden even when the guard below skips the dialog, for example while
			// isKChartLeadDlgOpened is still set from an earlier click.
			formMain.frmCYGDefine.Hide();
			if (!formMain.isKChartLeadDlgOpened && formMain.frmKChartLead != null)
			{
				formMain.isKChartLeadDlgOpened = true;
				this.KChartSettingLead.SAW = Convert.ToDouble(this.txtCYGHelixMeasStartZCoord.Text);
				// Any type other than the two known ones selects index 0, the same as the standard
				// chart.
				switch (this.KChartSettingLead.Type)
				{
				case LeadKChartType.StandardKChart:
					formMain.frmKChartLead.cboKChartType.SelectedIndex = 0;
					break;
				case LeadKChartType.CustomKChart:
					formMain.frmKChartLead.cboKChartType.SelectedIndex = 1;
					break;
				default:
					formMain.frmKChartLead.cboKChartType.SelectedIndex = 0;
					break;
				}
				if (this.KChartSettingLead.Type == LeadKChartType.CustomKChart)
				{
					// Custom types 1 to 4 map to indices 0 to 3; any other number leaves the combo
					// on its previous selection.
					switch (this.KChartSettingLead.CustomKChartType)
					{
					case 1:
						formMain.frmKChartLead.cboCustomKChartType.SelectedIndex = 0;
						break;
					case 2:
						formMain.frmKChartLead.cboCustomKChartType.SelectedIndex = 1;
						break;
					case 3:
						formMain.frmKChartLead.cboCustomKChartType.SelectedIndex = 2;
						break;
					case 4:
						formMain.frmKChartLead.cboCustomKChartType.SelectedIndex = 3;
						break;
					}
				}
				else
				{
					formMain.frmKChartLead.cboCustomKChartType.SelectedIndex = 0;
				}
				// Only the boxes of the active chart type are filled, and each type uses its own
				// set: standard W1, W2, T1, T2; custom 1 W1–W4 and T1–T3; custom 2 W1–W4 and
				// T1–T4; custom 3 W1–W3 and T1–T4; custom 4 W1, W2 and T1–T3. Boxes of other types
				// keep what they held.
				if (this.KChartSettingLead.Type == LeadKChartType.StandardKChart)
				{
					formMain.frmKChartLead.txtStandardTypeSAW.Text = this.KChartSettingLead.SAW.ToString();
					formMain.frmKChartLead.txtStandardTypeW1.Text = this.KChartSettingLead.W1.ToString();
					formMain.frmKChartLead.txtStandardTypeW2.Text = this.KChartSettingLead.W2.ToString();
					formMain.frmKChartLead.txtStandardTypeT1.Text = this.KChartSettingLead.T1.ToString();
					formMain.frmKChartLead.txtStandardTypeT2.Text = this.KChartSettingLead.T2.ToString();
				}
				else if (this.KChartSettingLead.Type == LeadKChartType.CustomKChart)
				{
					if (this.KChartSettingLead.CustomKChartType == 1)
					{
						formMain.frmKChartLead.txtCustomType1SAW.Text = this.KChartSettingLead.SAW.ToString();
						formMain.frmKChartLead.txtCustomType1W1.Text = this.KChartSettingLead.W1.ToString();
						formMain.frmKChartLead.txtCustomType1W2.Text = this.KChartSettingLead.W2.ToString();
						formMain.frmKChartLead.txtCustomType1W3.Text = this.KChartSettingLead.W3.ToString();
						formMain.frmKChartLead.txtCustomType1W4.Text = this.KChartSettingLead.W4.ToString();
						formMain.frmKChartLead.txtCustomType1T1.Text = this.KChartSettingLead.T1.ToString();
						formMain.frmKChartLead.txtCustomType1T2.Text = this.KChartSettingLead.T2.ToString();
						formMain.frmKChartLead.txtCustomType1T3.Text = this.KChartSettingLead.T3.ToString();
					}
					else if (this.KChartSettingLead.CustomKChartType == 2)
					{
						formMain.frmKChartLead.txtCustomType2SAW.Text = this.KChartSettingLead.SAW.ToString();
						formMain.frmKChartLead.txtCustomType2W1.Text = this.KChartSettingLead.W1.ToString();
						formMain.frmKChartLead.txtCustomType2W2.Text = this.KChartSettingLead.W2.ToString();
						formMain.frmKChartLead.txtCustomType2W3.Text = this.KChartSettingLead.W3.ToString();
						formMain.frmKChartLead.txtCustomType2W4.Text = this.KChartSettingLead.W4.ToString();
						formMain.frmKChartLead.txtCustomType2T1.Text = this.KChartSettingLead.T1.ToString();
						formMain.frmKChartLead.txtCustomType2T2.Text = this.KChartSettingLead.T2.ToString();
						formMain.frmKChartLead.txtCustomType2T3.Text = this.KChartSettingLead.T3.ToString();
						formMain.frmKChartLead.txtCustomType2T4.Text = this.KChartSettingLead.T4.ToString();
					}
					else if (this.KChartSettingLead.CustomKChartType == 3)
					{
						formMain.frmKChartLead.txtCustomType3SAW.Text = this.KChartSettingLead.SAW.ToString();
						formMain.frmKChartLead.txtCustomType3W1.Text = this.KChartSettingLead.W1.ToString();
						formMain.frmKChartLead.txtCustomType3W2.Text = this.KChartSettingLead.W2.ToString();
						formMain.frmKChartLead.txtCustomType3W3.Text = this.KChartSettingLead.W3.ToString();
						formMain.frmKChartLead.txtCustomType3T1.Text = this.KChartSettingLead.T1.ToString();
						formMain.frmKChartLead.txtCustomType3T2.Text = this.KChartSettingLead.T2.ToString();
						formMain.frmKChartLead.txtCustomType3T3.Text = this.KChartSettingLead.T3.ToString();
						formMain.frmKChartLead.txtCustomType3T4.Text = this.KChartSettingLead.T4.ToString();
					}
					else if (this.KChartSettingLead.CustomKChartType == 4)
					{
						formMain.frmKChartLead.txtCustomType4SAW.Text = this.KChartSettingLead.SAW.ToString();
						formMain.frmKChartLead.txtCustomType4W1.Text = this.KChartSettingLead.W1.ToString();
						formMain.frmKChartLead.txtCustomType4W2.Text = this.KChartSettingLead.W2.ToString();
						formMain.frmKChartLead.txtCustomType4T1.Text = this.KChartSettingLead.T1.ToString();
						formMain.frmKChartLead.txtCustomType4T2.Text = this.KChartSettingLead.T2.ToString();
						formMain.frmKChartLead.txtCustomType4T3.Text = this.KChartSettingLead.T3.ToString();
					}
				}
				// Called directly because assigning a combo the SelectedIndex it already has does
				// not raise SelectedIndexChanged, so the dialog's reaction to the chart type still
				// runs when it is reopened with an unchanged type.
				formMain.frmKChartLead.cboKChartType_SelectedIndexChanged(formMain.frmKChartLead.cboKChartType, e);
				// Cleared after every programmatic change above, so the dialog opens with its
				// loaded values counted as unchanged.
				formMain.frmKChartLead.IsDirty = false;
				if (formMain.isSubWindowMaximized)
				{
					formMain.frmKChartLead.WindowState = FormWindowState.Maximized;
				}
				else
				{
					formMain.frmKChartLead.WindowState = FormWindowState.Normal;
				}
				formMain.frmKChartLead.Show();
			}
		}

		/// <summary>
		/// Chooses the profile teeth list from the profile combo and writes it to the list box. An
		/// empty or zero teeth count gives "0". "All" gives "1-Z" for a complete gear, e.g. "1-20"
		/// for 20 teeth, or the partial range text as typed; "Custom" makes the box editable and
		/// keeps its trimmed text, or "1" if it is blank; a number goes to CalcTeethListString.
		/// isDirty is set in every case, even when the text ends up unchanged.
		/// </summary>
		private void CalcAndFillTeethNumberListForProfile()
		{
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			string empty = string.Empty;
			// Locked first, so the Custom branch is the only one that leaves the box editable.
			this.txtCYGProfileTeethList.ReadOnly = true;
			// The || stops before Convert.ToInt32 on empty text; other text that is not a whole
			// number makes it throw.
			if (this.txtCYGTeethNumber.Text == "" || Convert.ToInt32(this.txtCYGTeethNumber.Text) == 0)
			{
				empty = "0";
			}
			else if (this.cboCYGProfileTeethNumber.Text == resourceManager.GetString("TeethListItemAll"))
			{
				if (this.rdoCompleteGearYes.Checked)
				{
					empty = "1-" + this.txtCYGTeethNumber.Text;
				}
				else
				{
					empty = this.txtPartialTeethRange.Text;
				}
			}
			else if (this.cboCYGProfileTeethNumber.Text == resourceManager.GetString("TeethListItemCustom"))
			{
				this.txtCYGProfileTeethList.ReadOnly = false;
				empty = this.txtCYGProfileTeethList.Text.Trim();
				if (empty == string.Empty)
				{
					empty = "1";
				}
			}
			else
			{
				empty = this.CalcTeethListString(this.cboCYGProfileTeethNumber.Text);
			}
			this.txtCYGProfileTeethList.Text = empty;
			this.isDirty = true;
		}

		/// <summary>
		/// Same rules as the profile version, applied to the lead combo and the lead list box.
		/// </summary>
		private void CalcAndFillTeethNumberListForLead()
		{
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			string empty = string.Empty;
			this.txtCYGHelixTeethList.ReadOnly = true;
			if (this.txtCYGTeethNumber.Text == "" || Convert.ToInt32(this.txtCYGTeethNumber.Text) == 0)
			{
				empty = "0";
			}
			else if (this.cboCYGHelixTeethNumber.Text == resourceManager.GetString("TeethListItemAll"))
			{
				if (this.rdoCompleteGearYes.Checked)
				{
					empty = "1-" + this.txtCYGTeethNumber.Text;
				}
				else
				{
					empty = this.txtPartialTeethRange.Text;
				}
			}
			else if (this.cboCYGHelixTeethNumber.Text == resourceManager.GetString("TeethListItemCustom"))
			{
				this.txtCYGHelixTeethList.ReadOnly = false;
				empty = this.txtCYGHelixTeethList.Text.Trim();
				if (empty == string.Empty)
				{
					empty = "1";
				}
			}
			else
			{
				empty = this.CalcTeethListString(this.cboCYGHelixTeethNumber.Text);
			}
			this.txtCYGHelixTeethList.Text = empty;
			this.isDirty = true;
		}

		/// <summary>
		/// Same rules, applied to the tip circle combo and list box.
		/// </summary>
		private void CalcAndFillTeethNumberListForTipCircle()
		{
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			string empty = string.Empty;
			this.txtCYGTipTeethList.ReadOnly = true;
			if (this.txtCYGTeethNumber.Text == "" || Convert.ToInt32(this.txtCYGTeethNumber.Text) == 0)
			{
				empty = "0";
			}
			else if (this.cboCYGTipTeethNumber.Text == resourceManager.GetString("TeethListItemAll"))
			{
				if (this.rdoCompleteGearYes.Checked)
				{
					empty = "1-" + this.txtCYGTeethNumber.Text;
				}
				else
				{
					empty = this.txtPartialTeethRange.Text;
				}
			}
			else if (this.cboCYGTipTeethNumber.Text == resourceManager.GetString("TeethListItemCustom"))
			{
				this.txtCYGTipTeethList.ReadOnly = false;
				empty = this.txtCYGTipTeethList.Text.Trim();
				if (empty == string.Empty)
				{
					empty = "1";
				}
			}
			else
			{
				empty = this.CalcTeethListString(this.cboCYGTipTeethNumber.Text);
			}
			this.txtCYGTipTeethList.Text = empty;
			this.isDirty = true;
		}

		/// <summary>
		/// Same rules, applied to the root circle combo and list box.
		/// </summary>
		private void CalcAndFillTeethNumberListForRootCircle()
		{
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			string empty = string.Empty;
			this.txtCYGRootTeethList.ReadOnly = true;
			if (this.txtCYGTeethNumber.Text == "" || Convert.ToInt32(this.txtCYGTeethNumber.Text) == 0)
			{
				empty = "0";
			}
			else if (this.cboCYGRootTeethNumber.Text == resourceManager.GetString("TeethListItemAll"))
			{
				if (this.rdoCompleteGearYes.Checked)
				{
					empty = "1-" + this.txtCYGTeethNumber.Text;
				}
				else
				{
					empty = this.txtPartialTeethRange.Text;
				}
			}
			else if (this.cboCYGRootTeethNumber.Text == resourceManager.GetString("TeethListItemCustom"))
			{
				this.txtCYGRootTeethList.ReadOnly = false;
				empty = this.txtCYGRootTeethList.Text.Trim();
				if (empty == string.Empty)
				{
					empty = "1";
				}
			}
			else
			{
				empty = this.CalcTeethListString(this.cboCYGRootTeethNumber.Text);
			}
			this.txtCYGRootTeethList.Text = empty;
			this.isDirty = true;
		}

		/// <summary>
		/// Each selection change refills only the list that belongs to its own combo.
		/// </summary>
		private void cboTipTeethNo_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CalcAndFillTeethNumberListForTipCircle();
		}

		private void cboRootTeethNo_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CalcAndFillTeethNumberListForRootCircle();
		}

		private void cboHelixTeethNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CalcAndFillTeethNumberListForLead();
		}

		private void cboProfTeethNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CalcAndFillTeethNumberListForProfile();
		}

		/// <summary>
		/// When focus leaves the partial range box, its text is expanded, sorted and compressed
		/// again by the three TeethListString helpers. Nothing is done for a complete gear or a
		/// blank box. The box text and its error mark change only if all three steps succeed; any
		/// exception is caught and leaves the typed text and error mark as they were.
		/// </summary>
		private void txtIntervalNo_Leave(object sender, EventArgs e)
		{
			if (this.rdoCompleteGearYes.Checked)
			{
				return;
			}
			string text = this.txtPartialTeethRange.Text.Trim();
			if (text == string.Empty)
			{
				return;
			}
			try
			{
				text = this.LengthenTeethListString(text);
				text = this.SortTeethListString(text);
				text = this.ShortenTeethListString(text);
				this.txtPartialTeethRange.Text = text;
				this.errorProvider.SetError(this.txtPartialTeethRange, string.Empty);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Shared Leave handler for the teeth list boxes, found through sender. Unlike the partial
		/// range handler, finally writes back whatever text holds: the fully normalized list on
		/// success, or after an exception the result of the last step that finished, which is at
		/// least the trimmed input. The error mark is cleared only on success.
		/// </summary>
		private void txtTeethList_Leave(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			string text = textBox.Text.Trim();
			if (text == string.Empty)
			{
				return;
			}
			try
			{
				text = this.LengthenTeethListString(text);
				text = this.SortTeethListString(text);
				text = this.ShortenTeethListString(text);
				this.errorProvider.SetError(textBox, string.Empty);
			}
			catch (Exception)
			{
			}
			finally
			{
				textBox.Text = text;
			}
		}

		/// <summary>
		/// The tooltip shows the whole list, which stays readable when the text is wider than the
		/// box.
		/// </summary>
		private void txtTeethList_TextChanged(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			this.toolTip.SetToolTip(textBox, textBox.Text);
		}

		/// <summary>
		/// Sets the default pitch measurement diameter and Z from the gear data, then recalculates
		/// the pitch tolerance. Blank boxes count as 0; text that is not a number makes Convert
		/// throw and stops the method before anything is written.
		/// </summary>
		private void CalcPitchDefParams()
		{
			int num = 0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			double num10 = 0.0;
			if (this.txtCYGTeethNumber.Text.Trim() != "")
			{
				num = Convert.ToInt32(this.txtCYGTeethNumber.Text);
			}
			if (this.txtCYGNormModule.Text.Trim() != "")
			{
				num3 = Convert.ToDouble(this.txtCYGNormModule.Text);
			}
			if (this.txtCYGFaceWidth.Text.Trim() != "")
			{
				num7 = Convert.ToDouble(this.txtCYGFaceWidth.Text);
			}
			if (this.txtCYGPressAngle.Text.Trim() != "")
			{
				num9 = Convert.ToDouble(this.txtCYGPressAngle.Text);
			}
			if (this.txtCYGAddenModifier.Text.Trim() != "")
			{
				num10 = Convert.ToDouble(this.txtCYGAddenModifier.Text);
			}
			if (this.txtHelixAngle.Text.Trim() != "")
			{
				num5 = Convert.ToDouble(this.txtHelixAngle.Text);
			}
			// Metric input is taken as the module in num3 and num2 becomes its reciprocal; inch
			// input is taken as num2 itself and num3 becomes its reciprocal, so num2 and num3 are
			// reciprocals in both cases.
			int num11 = this.rdoInch.Checked ? 1 : 0;
			if (num11 == 0)
			{
				num2 = 1.0 / num3;
			}
			else
			{
				num2 = num3;
				num3 = 1.0 / num2;
			}
			// If no hand radio button is checked, the angle stays 0 as for a spur gear. Left and
			// right hands give the same diameter, since cosine ignores the sign.
			if (this.rdoSpur.Checked)
			{
				num5 = 0.0;
				num6 = 0.0;
			}
			else if (this.rdoRightHelix.Checked)
			{
				num6 = Math.Abs(num5 * DEG2RAD);
			}
			else if (this.rdoLeftHelix.Checked)
			{
				num6 = -1.0 * Math.Abs(num5 * DEG2RAD);
			}
			// num8 works out to Z·m/cos(angle) plus 2·x·m for an external gear, minus 2·x·m for an
			// internal one. Example: 20 teeth, module 2, angle 0, x 0.5 give num4 = 0.5, so
			// external (20/1 + 1)·2 = 42 and internal (20/1 − 1)·2 = 38.
			num4 = num2 * Math.Cos(num6);
			// A metric module of 0 makes num2 infinite and the formula then yields 0 by itself; an
			// inch value of 0 makes num4 zero and is caught here, also giving 0.
			if (num4 != 0.0)
			{
				if (this.rdoExtGear.Checked)
				{
					num8 = (num / (num4 * 2.0) + num10 / num4) * 2.0;
				}
				else
				{
					num8 = (num / (num4 * 2.0) - num10 / num4) * 2.0;
				}
			}
			else
			{
				num8 = 0.0;
			}
			// Z is the middle of the face width counted downward from 0, e.g. width 30 gives
			// -15.0000; the tolerance handler is then called with null sender and arguments.
			this.txtCYGPitchMeasDiam.Text = $"{num8:F4}";
			this.txtCYGPitchMeasZCoord.Text = $"{-1.0 * num7 / 2.0:F4}";
			this.btnPitchCalcTol_Click(null, null);
		}

		/// <summary>
		/// Sets the profile measurement and evaluation diameter ranges from the tip and root
		/// diameters and the face-width midpoint, then recalculates the profile tolerance. Parsing
		/// and the pitch diameter are the same as in CalcPitchDefParams.
		/// </summary>
		private void CalcProfileDefParams()
		{
			int num = 0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			double num10 = 0.0;
			double num11 = 0.0;
			double num12 = 0.0;
			double num13 = 0.0;
			double num14 = 0.0;
			double num15 = 0.0;
			double num16 = 0.0;
			double num17 = 0.0;
			double num18 = 0.0;
			if (this.txtCYGTeethNumber.Text.Trim() != "")
			{
				num = Convert.ToInt32(this.txtCYGTeethNumber.Text);
			}
			if (this.txtCYGNormModule.Text.Trim() != "")
			{
				num3 = Convert.ToDouble(this.txtCYGNormModule.Text);
			}
			if (this.txtCYGFaceWidth.Text.Trim() != "")
			{
				num7 = Convert.ToDouble(this.txtCYGFaceWidth.Text);
			}
			if (this.txtCYGPressAngle.Text.Trim() != "")
			{
				num9 = Convert.ToDouble(this.txtCYGPressAngle.Text);
			}
			if (this.txtCYGAddenModifier.Text.Trim() != "")
			{
				num10 = Convert.ToDouble(this.txtCYGAddenModifier.Text);
			}
			if (this.txtHelixAngle.Text.Trim() != "")
			{
				num5 = Convert.ToDouble(this.txtHelixAngle.Text);
			}
			int num19 = this.rdoInch.Checked ? 1 : 0;
			if (num19 == 0)
			{
				num2 = 1.0 / num3;
			}
			else
			{
				num2 = num3;
				num3 = 1.0 / num2;
			}
			if (this.rdoSpur.Checked)
			{
				num5 = 0.0;
				num6 = 0.0;
			}
			else if (this.rdoRightHelix.Checked)
			{
				num6 = Math.Abs(num5 * DEG2RAD);
			}
			else if (this.rdoLeftHelix.Checked)
			{
				num6 = -1.0 * Math.Abs(num5 * DEG2RAD);
			}
			num4 = num2 * Math.Cos(num6);
			if (num4 != 0.0)
			{
				if (this.rdoExtGear.Checked)
				{
					num8 = (num / (num4 * 2.0) + num10 / num4) * 2.0;
				}
				else
				{
					num8 = (num / (num4 * 2.0) - num10 / num4) * 2.0;
				}
			}
			else
			{
				num8 = 0.0;
			}
			// Fixed factors 1.0 and 0.25 play the roles of ha and c in CalcMaxMinDiameter, with
			// num3 as the module. Example: pitch diameter 40, module 2, x 0 give num22 = 44 and
			// num23 = 35.
			double num20 = 1.0;
			double num21 = 0.25;
			double num22 = num8 + 2.0 * num20 * num3 + 2.0 * num10 * num3;
			double num23 = num8 - 2.0 * (num20 + num21) * num3 - 2.0 * num10 * num3;
			// For an internal gear the two values are swapped, but Max and Min below order the
			// pair again, so the range limits do not depend on which one is called the tip.
			if (this.rdoExtGear.Checked)
			{
				num11 = num22;
				num14 = num23;
			}
			else
			{
				num11 = num23;
				num14 = num22;
			}
			num13 = Math.Max(num11, num14);
			num12 = Math.Min(num11, num14);
			// Each range is pulled in by 5% of its own span at each end (half-span times 0.1).
			// Example: 35 to 44, span 9, gives measurement 35.45 to 43.55; that span of 8.1 then
			// gives evaluation 35.855 to 43.145.
			num15 = (num13 - num12) / 2.0;
			num13 -= num15 * 0.05 * 2.0;
			num12 += num15 * 0.05 * 2.0;
			num16 = num13;
			num17 = num12;
			num18 = (num13 - num12) / 2.0;
			num16 -= num18 * 0.05 * 2.0;
			num17 += num18 * 0.05 * 2.0;
			this.txtCYGProfileMeasZCoord.Text = $"{-1.0 * num7 / 2.0:F4}";
			// External gears are measured from the smaller diameter outward, internal ones from
			// the larger diameter inward.
			if (this.rdoExtGear.Checked)
			{
				this.txtCYGProfileMeasStartDiam.Text = $"{num12:F4}";
				this.txtCYGProfileMeasEndDiam.Text = $"{num13:F4}";
				this.txtCYGProfileEvalStartRange.Text = $"{num17:F4}";
				this.txtCYGProfileEvalEndRange.Text = $"{num16:F4}";
			}
			else
			{
				this.txtCYGProfileMeasStartDiam.Text = $"{num13:F4}";
				this.txtCYGProfileMeasEndDiam.Text = $"{num12:F4}";
				this.txtCYGProfileEvalStartRange.Text = $"{num16:F4}";
				this.txtCYGProfileEvalEndRange.Text = $"{num17:F4}";
			}
			this.btnProfileCalcTol_Click(null, null);
		}

		/// <summary>
		/// Sets the lead measurement diameter to the pitch diameter and places the measured Z range
		/// over 95% of the face width, centered on -width/2, with the evaluation range trimmed by
		/// 2.5% of that span at each end. Example: width 30 gives measurement -29.25 to -0.75 and
		/// evaluation -28.5375 to -1.4625. The start Z written here is the value
		/// btnKChartLead_Click copies into SAW.
		/// </summary>
		private void CalcHelixDefParams()
		{
			int num = 0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			double num10 = 0.0;
			double num11 = 0.0;
			double num12 = 0.0;
			double num13 = 0.0;
			double num14 = 0.0;
			double num15 = 0.0;
			if (this.txtCYGTeethNumber.Text.Trim() != "")
			{
				num = Convert.ToInt32(this.txtCYGTeethNumber.Text);
			}
			if (this.txtCYGNormModule.Text.Trim() != "")
			{
				num3 = Convert.ToDouble(this.txtCYGNormModule.Text);
			}
			if (this.txtCYGFaceWidth.Text.Trim() != "")
			{
				num7 = Convert.ToDouble(this.txtCYGFaceWidth.Text);
			}
			if (this.txtCYGPressAngle.Text.Trim() != "")
			{
				num9 = Convert.ToDouble(this.txtCYGPressAngle.Text);
			}
			if (this.txtCYGAddenModifier.Text.Trim() != "")
			{
				num10 = Convert.ToDouble(this.txtCYGAddenModifier.Text);
			}
			if (this.txtHelixAngle.Text.Trim() != "")
			{
				num5 = Convert.ToDouble(this.txtHelixAngle.Text);
			}
			int num16 = this.rdoInch.Checked ? 1 : 0;
			if (num16 == 0)
			{
				num2 = 1.0 / num3;
			}
			else
			{
				num2 = num3;
				num3 = 1.0 / num2;
			}
			if (this.rdoSpur.Checked)
			{
				num5 = 0.0;
				num6 = 0.0;
			}
			else if (this.rdoRightHelix.Checked)
			{
				num6 = Math.Abs(num5 * DEG2RAD);
			}
			else if (this.rdoLeftHelix.Checked)
			{
				num6 = -1.0 * Math.Abs(num5 * DEG2RAD);
			}
			num4 = num2 * Math.Cos(num6);
			if (num4 != 0.0)
			{
				if (this.rdoExtGear.Checked)
				{
					num8 = (num / (num4 * 2.0) + num10 / num4) * 2.0;
				}
				else
				{
					num8 = (num / (num4 * 2.0) - num10 / num4) * 2.0;
				}
			}
			else
			{
				num8 = 0.0;
			}
			num11 = -1.0 * num7 / 2.0 - num7 * 0.95 / 2.0;
			num12 = -1.0 * num7 / 2.0 + num7 * 0.95 / 2.0;
			num14 = Math.Abs(num11 - num12);
			num13 = num11 + num14 * 0.025;
			num15 = num12 - num14 * 0.025;
			this.txtCYGHelixMeasDiam.Text = $"{num8:F4}";
			this.txtCYGHelixMeasStartZCoord.Text = $"{num11:F4}";
			this.txtCYGHelixMeasEndZCoord.Text = $"{num12:F4}";
			this.txtCYGHelixEvalStartRange.Text = $"{num13:F4}";
			this.txtCYGHelixEvalEndRange.Text = $"{num15:F4}";
			this.btnHelixCalcTol_Click(null, null);
		}

		/// <summary>
		/// Writes default tip and root circle diameters with the same formulas as
		/// CalcProfileDefParams and puts both at Z = -width/2. For an external gear the tip is the
		/// larger value, e.g. 44 and 35 for pitch diameter 40 and module 2; for an internal gear
		/// the tip takes the smaller formula. Unlike the other three methods, no tolerance handler
		/// is called.
		/// </summary>
		private void CalcTipRootCirDefParam()
		{
			int num = 0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			double num10 = 0.0;
			double num11 = 0.0;
			double num12 = 0.0;
			if (this.txtCYGTeethNumber.Text.Trim() != "")
			{
				num = Convert.ToInt32(this.txtCYGTeethNumber.Text);
			}
			if (this.txtCYGNormModule.Text.Trim() != "")
			{
				num3 = Convert.ToDouble(this.txtCYGNormModule.Text);
			}
			if (this.txtCYGFaceWidth.Text.Trim() != "")
			{
				num7 = Convert.ToDouble(this.txtCYGFaceWidth.Text);
			}
			if (this.txtCYGPressAngle.Text.Trim() != "")
			{
				num9 = Convert.ToDouble(this.txtCYGPressAngle.Text);
			}
			if (this.txtCYGAddenModifier.Text.Trim() != "")
			{
				num10 = Convert.ToDouble(this.txtCYGAddenModifier.Text);
			}
			if (this.txtHelixAngle.Text.Trim() != "")
			{
				num5 = Convert.ToDouble(this.txtHelixAngle.Text);
			}
			int num13 = this.rdoInch.Checked ? 1 : 0;
			if (num13 == 0)
			{
				num2 = 1.0 / num3;
			}
			else
			{
				num2 = num3;
				num3 = 1.0 / num2;
			}
			if (this.rdoSpur.Checked)
			{
				num5 = 0.0;
				num6 = 0.0;
			}
			else if (this.rdoRightHelix.Checked)
			{
				num6 = Math.Abs(num5 * DEG2RAD);
			}
			else if (this.rdoLeftHelix.Checked)
			{
				num6 = -1.0 * Math.Abs(num5 * DEG2RAD);
			}
			num4 = num2 * Math.Cos(num6);
			if (num4 != 0.0)
			{
				if (this.rdoExtGear.Checked)
				{
					num8 = (num / (num4 * 2.0) + num10 / num4) * 2.0;
				}
				else
				{
					num8 = (num / (num4 * 2.0) - num10 / num4) * 2.0;
				}
			}
			else
			{
				num8 = 0.0;
			}
			double num14 = 1.0;
			double num15 = 0.25;
			double num16 = num8 + 2.0 * num14 * num3 + 2.0 * num10 * num3;
			double num17 = num8 - 2.0 * (num14 + num15) * num3 - 2.0 * num10 * num3;
			if (this.rdoExtGear.Checked)
			{
				num11 = num16;
				num12 = num17;
			}
			else
			{
				num11 = num17;
				num12 = num16;
			}
			this.txtCYGTipDiam.Text = $"{num11:F4}";
			this.txtCYGTipZCoord.Text = $"{-1.0 * num7 / 2.0:F4}";
			this.txtCYGRootDiam.Text = $"{num12:F4}";
			this.txtCYGRootZCoord.Text = $"{-1.0 * num7 / 2.0:F4}";
		}

		/// <summary>
		/// Same tip and root formulas as above, but with the module used directly and the helix
		/// angle converted from degrees here. Example: Z 20, Mn 2, angle 0, x 0, ha 1, c 0.25 give
		/// 44 and 35. Results leave only through the two ref parameters.
		/// </summary>
		private void CalcMaxMinDiameter(double Z, double Mn, double HelixAngle, double x, double ha, double c, ref double MaxDiam, ref double MinDiam)
		{
			MaxDiam = Z * Mn / Math.Cos(HelixAngle * Math.PI / 180.0) + 2.0 * ha * Mn + 2.0 * x * Mn;
			MinDiam = Z * Mn / Math.Cos(HelixAngle * Math.PI / 180.0) - 2.0 * (ha + c) * Mn - 2.0 * x * Mn;
		}

		/// <summary>
		/// Parses range text into one row per comma piece holding the start and end tooth; a single
		/// number fills both, so "1-5, 9" gives {1,5} and {9,9}. Split keeps at most teethNum
		/// pieces, leaving any remainder with its commas in the last piece, which then fails
		/// Convert.ToInt32. A range written high to low, such as "7-3", is kept in that order.
		/// </summary>
		private int[,] GetSegmentRange(string strRange, int teethNum)
		{
			char[] separator = new char[1]
			{
				','
			};
			string[] array = strRange.Split(separator, teethNum);
			int num = array.Length;
			int[,] array2 = new int[num, 2];
			for (int i = 0; i < num; i++)
			{
				string s = array[i];
				char[] separator2 = new char[1]
				{
					'-'
				};
				string[] array3 = s.Split(separator2, 2);
				array2[i, 0] = Convert.ToInt32(array3[0].Trim());
				if (array3.Length > 1)
				{
					array2[i, 1] = Convert.ToInt32(array3[1].Trim());
				}
				else
				{
					array2[i, 1] = Convert.ToInt32(array3[0].Trim());
				}
			}
			return array2;
		}

		/// <summary>
		/// Expands range text into a list of every tooth, e.g. "1-3,7" becomes "1,2,3,7", and
		/// returns 4, the item count. A comma goes before every item except the first one of the
		/// whole list. A descending range such as "5-3" adds no teeth, and blank input or a piece
		/// that is not a number makes Convert.ToInt32 throw.
		/// </summary>
		private int CalcTeethListFromTeethRange(string TeethRange, ref string TeethList)
		{
			string text = TeethRange.Trim();
			TeethList = string.Empty;
			char[] separator = new char[1]
			{
				','
			};
			string[] array = text.Split(separator);
			string[] array2 = null;
			for (int i = 0; i < array.Length; i++)
			{
				int num = 0;
				int num2 = 0;
				string text2 = array[i];
				text2 = text2.Trim();
				char[] separator2 = new char[1]
				{
					'-'
				};
				array2 = text2.Split(separator2);
				num = Convert.ToInt32(array2[0]);
				if (array2.Length > 1)
				{
					num2 = Convert.ToInt32(array2[1]);
				}
				else
				{
					num2 = num;
				}
				if (num != num2)
				{
					for (int j = num; j <= num2; j++)
					{
						if (j != num || i != 0)
						{
							TeethList += ",";
						}
						TeethList += j;
					}
				}
				else
				{
					if (i != 0)
					{
						TeethList += ",";
					}
					TeethList += num;
				}
			}
			return TeethList.Split(separator).Length;
		}

		/// <summary>
		/// Counts comma pieces including empty ones, so "1,,3" counts 3; blank or white-space-only
		/// text counts 0.
		/// </summary>
		private int CalcTeethListCount(string strTeethList)
		{
			if (strTeethList.Trim() == string.Empty)
			{
				return 0;
			}
			char[] separator = new char[1]
			{
				','
			};
			return strTeethList.Split(separator).Length;
		}

		/// <summary>
		/// Returns an explicit comma list for a combo choice. "All" lists 1 to Z for a complete
		/// gear, or the partial range expanded; "Custom" returns an empty string. A number N
		/// spreads N teeth evenly: tooth 1, then j·Z/N + 1 for j = 1 to N−1, rounded by
		/// Convert.ToInt32 to the nearest integer with ties to even.
		/// </summary>
		private string CalcTeethListString(string strTeethNumber)
		{
			if (strTeethNumber.Trim() == string.Empty)
			{
				return string.Empty;
			}
			string text = string.Empty;
			string empty = string.Empty;
			int num = 0;
			int num2 = 0;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			if (this.txtCYGTeethNumber.Text.Trim() != "")
			{
				num = Convert.ToInt32(this.txtCYGTeethNumber.Text);
			}
			if (strTeethNumber == resourceManager.GetString("TeethListItemAll") || strTeethNumber == resourceManager.GetString("TeethListItemCustom"))
			{
				num2 = num;
			}
			else
			{
				num2 = Convert.ToInt32(strTeethNumber);
			}
			if (strTeethNumber == resourceManager.GetString("TeethListItemAll"))
			{
				if (this.rdoCompleteGearYes.Checked)
				{
					for (int i = 1; i <= num; i++)
					{
						if (i != 1)
						{
							text += ",";
						}
						text += i;
					}
				}
				else
				{
					this.CalcTeethListFromTeethRange(this.txtPartialTeethRange.Text.Trim(), ref text);
				}
			}
			else if (!(strTeethNumber == resourceManager.GetString("TeethListItemCustom")))
			{
				// Example: Z 20, N 3 give a step of 6.667; j = 1 gives 7.667 → 8 and j = 2 gives
				// 14.333 → 14, so "1,8,14". N of 0 or less gives "". When N exceeds Z, teeth
				// repeat: Z 3, N 4 gives "1,2,2,3".
				double num3 = (double)num / (double)num2;
				if (num2 > 1)
				{
					text = "1,";
				}
				else if (num2 == 1)
				{
					text = "1";
				}
				else
				{
					text = "";
				}
				for (int j = 1; j < num2; j++)
				{
					if (j != num2 - 1)
					{
						empty = $"{Convert.ToInt32((double)j * num3 + 1.0)},";
					}
					else
					{
						empty = $"{Convert.ToInt32((double)j * num3 + 1.0)}";
					}
					text += empty;
				}
			}
			return text;
		}

		/// <summary>
		/// Counts the items of a trimmed comma list, e.g. "1,5,9" gives 3, and blank text gives 0.
		/// </summary>
		public int GetToothNumberFromList(string str)
		{
			str = str.Trim();
			if (str == "")
			{
				return 0;
			}
			string[] array = null;
			char[] separator = new char[1]
			{
				','
			};
			array = str.Split(separator, str.Length);
			return array.Length;
		}

		/// <summary>
		/// Checks the inclusive bounds of each row and stops at the first match. Length / 2 gives
		/// the row count for the n×2 arrays GetSegmentRange builds. Example: with {1,5} and {9,9},
		/// teeth 4 and 9 are found and tooth 7 is not; a row such as {7,3} never matches.
		/// </summary>
		public bool IsToothInSegmentRange(int toothNo, int[,] SegRange)
		{
			bool result = false;
			int num = SegRange.Length / 2;
			for (int i = 0; i < num; i++)
			{
				int num2 = SegRange[i, 0];
				int num3 = SegRange[i, 1];
				if (toothNo >= num2 && toothNo <= num3)
				{
					result = true;
					break;
				}
			}
			return result;
		}
	}
}
