/*
 * Shows a status window that mirrors messages, an error flag and X, Y, Z readings pushed in by the
 * owning FormMain, and relays its button presses to dialog items in another window. The Set
 * methods only store strings and a flag in private fields, and timerUpdateMessage_Tick copies
 * those fields into the labels and picks the status colours. The expected order is to construct
 * the form with its FormMain, feed values through the Set methods, call StartUpdate to start the
 * timer and show the form, and call StopUpdate to stop the timer and hide it.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace RalraNor.Gear
{
	/// <summary>
	/// FormReadXYZ.
	/// </summary>
	public class FormReadXYZ : System.Windows.Forms.Form
	{
		/// <summary>
		/// Win32 BM_CLICK makes the receiving button act as if the user clicked it, so the
		/// controlling dialog runs its own handler.
		/// </summary>
		private const int BM_CLICK = 0x00f5;

		/// <summary>
		/// Set once by the constructor and returned by GetMainWindow. The handlers read the target
		/// window handle and the button ids from it, so it must not be null before Load or any
		/// click.
		/// </summary>
		public FormMain parent;

		#region [ Data: Private Members ]

		/// <summary>
		/// These five strings are written only by the Set methods and read only by the timer tick,
		/// so they stay empty until a setter runs.
		/// </summary>
		private string	m_strExecMessage = string.Empty;
		private string	m_strStatusMessage = string.Empty;
		private string	m_X = string.Empty;
		private string	m_Y = string.Empty;
		private string	m_Z = string.Empty;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Starts false, so the first Readout click selects the taller size.
		/// </summary>
		public bool		displayXYZ;
		/// <summary>
		/// Chooses the Normal or Error look on each tick, and it can be changed through SetError or
		/// the ErrorOut setter.
		/// </summary>
		private bool	m_bErrorOut;
		private System.Windows.Forms.Label lblX;
		public System.Windows.Forms.Label lblXVal;
		private System.Windows.Forms.Label lblY;
		public System.Windows.Forms.Label lblZVal;
		private System.Windows.Forms.Label lblZ;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Label lblStatusMessage;
		public System.Windows.Forms.Label lblYVal;
		public System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.Label lblMessage;
		public System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnReadout;
		public System.Windows.Forms.Button btnStop;
		public System.Windows.Forms.Button btnEraseHit;
		public System.Windows.Forms.Label lblStatusLabel;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.ImageList imageListStatusBall;
		public System.Windows.Forms.PictureBox pictureBoxStatusBall;
		public System.Windows.Forms.Label lblMessageLabel;
		private System.Windows.Forms.Timer timerUpdateMessage;
		#endregion

		#region [ DllImport ]

		/// <summary>
		/// The handlers ignore the returned value, so a failed press gives no sign here.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendDlgItemMessageA")]
		public static extern int SendDlgItemMessage(IntPtr hwnd, int  Id, int  wMsg, IntPtr wParam, IntPtr lParam);

		#endregion

		#region [ Properties ]

		public string ExecutionMessage
		{
			get { return m_strExecMessage; }
		}

		public string StatusMessage
		{
			get { return m_strStatusMessage; }
		}

		public bool ErrorOut
		{
			get { return m_bErrorOut; }
			set { m_bErrorOut = value; }
		}

		public string X
		{
			get { return m_X; }
		}

		public string Y
		{
			get { return m_Y; }
		}

		public string Z
		{
			get { return m_Z; }
		}

		#endregion

		/// <summary>
		/// InitializeComponent runs first so that the controls exist before anything uses them. The
		/// form keeps main for Load and for the button handlers.
		/// </summary>
		public FormReadXYZ(FormMain main)
		{
			InitializeComponent();

			parent = main;
		}

		#region ============================================[ Events ]===============================================

		private void FormReadXYZ_Load(object sender, System.EventArgs e)
		{
			GetMainWindow();

			// The form starts on the green indicator until the first tick.
			pictureBoxStatusBall.Image = imageListStatusBall.Images[1];
		}

		private void btnAbort_Click(object sender, System.EventArgs e)
		{
			FormMain parent = GetMainWindow();

			// Presses the item whose id is in emoBtn1 inside the window emohWnd. btnCancel is also
			// wired to this handler. The press is sent before this form hides and closes.
			SendDlgItemMessage((IntPtr)parent.emohWnd, parent.emoBtn1, BM_CLICK, IntPtr.Zero, IntPtr.Zero);

			parent.errorStatus = false;

			// Stopping the timer before Close keeps ticks from writing to labels on a closing
			// form.
			StopUpdate();

			Close();
		}

		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			FormMain parent = GetMainWindow();

			// Unlike Abort, Continue leaves this form open and the timer running.
			SendDlgItemMessage((IntPtr)parent.emohWnd, parent.emoBtn2, BM_CLICK, IntPtr.Zero, IntPtr.Zero);

			parent.errorStatus = false;
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			FormMain parent = GetMainWindow();

			SendDlgItemMessage((IntPtr)parent.emohWnd, parent.emoBtn3, BM_CLICK, IntPtr.Zero, IntPtr.Zero);

			// Stop marks the parent as in error, while Abort and Continue clear it.
			parent.errorStatus = true;
		}

		private void btnReadout_Click(object sender, System.EventArgs e)
		{
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			// For example, the first click sets the size to 522 by 398 and the button text to
			// HideXYZ, and a second click restores 522 by 221 with DisplayXYZ.
			if ( !displayXYZ ) 
			{
				// The two heights toggle with displayXYZ, and the taller one is used while the
				// X/Y/Z readouts are shown.
				this.Size = new System.Drawing.Size(522, 398);
				btnReadout.Text = rm.GetString("HideXYZ");
				displayXYZ = true;
			}
			else
			{
				this.Size = new System.Drawing.Size(522, 221);
				btnReadout.Text = rm.GetString("DisplayXYZ");
				displayXYZ = false;
			}
		}

		private void btnEraseHit_Click(object sender, System.EventArgs e)
		{
			FormMain parent = GetMainWindow();

			// Erase Hit sends its press but leaves parent.errorStatus unchanged.
			SendDlgItemMessage((IntPtr)parent.emohWnd, parent.emoBtn4, BM_CLICK, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// The setters only store strings, so labels change only here. Values set while the timer
		/// is stopped appear at the first tick after StartUpdate.
		/// </summary>
		private void timerUpdateMessage_Tick(object sender, System.EventArgs e)
		{
			lblMessage.Text = m_strExecMessage;
			lblStatusMessage.Text = StatusMessage;
			lblXVal.Text = X;
			lblYVal.Text = Y;
			lblZVal.Text = Z;

			// For example, after SetError(true) the next tick shows "Error", the red ball and a
			// LavenderBlush background.
			if ( !ErrorOut )
			{
				lblStatus.Text = "Normal";
				// Index 1 is the green ball and index 0 the red one, matching the key names set in
				// InitializeComponent.
				pictureBoxStatusBall.Image = imageListStatusBall.Images[1];
				lblStatusMessage.BackColor = System.Drawing.Color.Honeydew;
			}
			else
			{
				lblStatus.Text = "Error";
				pictureBoxStatusBall.Image = imageListStatusBall.Images[0];
				lblStatusMessage.BackColor = System.Drawing.Color.LavenderBlush;
			}
		}

		#endregion

		#region ============================================[ Methods ]==============================================

		/// <summary>
		/// Any values stored before this call appear at the first tick.
		/// </summary>
		public void StartUpdate()
		{
			FormMain parent = GetMainWindow();

			// The timer starts before the form is shown, and the form is shown owned by the
			// parent.
			timerUpdateMessage.Start();
			Show(parent);
		}

		/// <summary>
		/// This hides rather than closes, so StartUpdate can show the same instance again.
		/// </summary>
		public void StopUpdate()
		{
			timerUpdateMessage.Stop();
			Hide();
		}

		public void SetExecutionMessage(string strMessage)
		{
			m_strExecMessage = strMessage;
		}

		public void SetStatusMessage(string strMessage)
		{
			m_strStatusMessage = strMessage;
		}

		/// <summary>
		/// The one-argument overload leaves X, Y and Z unchanged, and this overload replaces all
		/// four values together.
		/// </summary>
		public void SetStatusMessage(string strMessage, string strX, string strY, string strZ)
		{
			m_strStatusMessage = strMessage;
			m_X = strX;
			m_Y = strY;
			m_Z = strZ;
		}

		/// <summary>
		/// The parameter shadows the ErrorOut property, and this sets the field only.
		/// </summary>
		public void SetError(bool ErrorOut)
		{
			m_bErrorOut = ErrorOut;
		}

		public FormMain GetMainWindow()
		{
			return parent;
		}

		#endregion

		#region [ Windows Form Designer generated code ]
		/// <summary>
		/// components owns the image list and the timer, so both are disposed here when disposing
		/// is true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the controls and applies their layout and text from the form's resources. It also
		/// wires the click handlers and the Load handler. Abort_Click serves btnCancel, and the
		/// timer is created here but is started only by StartUpdate.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReadXYZ));
            this.lblX = new System.Windows.Forms.Label();
            this.lblXVal = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.lblZVal = new System.Windows.Forms.Label();
            this.lblZ = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblYVal = new System.Windows.Forms.Label();
            this.lblStatusMessage = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnReadout = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnEraseHit = new System.Windows.Forms.Button();
            this.lblStatusLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.imageListStatusBall = new System.Windows.Forms.ImageList(this.components);
            this.pictureBoxStatusBall = new System.Windows.Forms.PictureBox();
            this.lblMessageLabel = new System.Windows.Forms.Label();
            this.timerUpdateMessage = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusBall)).BeginInit();
            this.SuspendLayout();
            // 
            // lblX
            // 
            resources.ApplyResources(this.lblX, "lblX");
            this.lblX.ForeColor = System.Drawing.Color.Lime;
            this.lblX.Name = "lblX";
            // 
            // lblXVal
            // 
            resources.ApplyResources(this.lblXVal, "lblXVal");
            this.lblXVal.ForeColor = System.Drawing.Color.Lime;
            this.lblXVal.Name = "lblXVal";
            // 
            // lblY
            // 
            resources.ApplyResources(this.lblY, "lblY");
            this.lblY.ForeColor = System.Drawing.Color.Lime;
            this.lblY.Name = "lblY";
            // 
            // lblZVal
            // 
            resources.ApplyResources(this.lblZVal, "lblZVal");
            this.lblZVal.ForeColor = System.Drawing.Color.Lime;
            this.lblZVal.Name = "lblZVal";
            // 
            // lblZ
            // 
            resources.ApplyResources(this.lblZ, "lblZ");
            this.lblZ.ForeColor = System.Drawing.Color.Lime;
            this.lblZ.Name = "lblZ";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.ControlText;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblX);
            this.panel1.Controls.Add(this.lblZVal);
            this.panel1.Controls.Add(this.lblXVal);
            this.panel1.Controls.Add(this.lblZ);
            this.panel1.Controls.Add(this.lblY);
            this.panel1.Controls.Add(this.lblYVal);
            this.panel1.Name = "panel1";
            // 
            // lblYVal
            // 
            resources.ApplyResources(this.lblYVal, "lblYVal");
            this.lblYVal.ForeColor = System.Drawing.Color.Lime;
            this.lblYVal.Name = "lblYVal";
            // 
            // lblStatusMessage
            // 
            resources.ApplyResources(this.lblStatusMessage, "lblStatusMessage");
            this.lblStatusMessage.BackColor = System.Drawing.Color.Honeydew;
            this.lblStatusMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatusMessage.Name = "lblStatusMessage";
            // 
            // btnContinue
            // 
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatus.Name = "lblStatus";
            // 
            // btnReadout
            // 
            resources.ApplyResources(this.btnReadout, "btnReadout");
            this.btnReadout.Name = "btnReadout";
            this.btnReadout.UseVisualStyleBackColor = true;
            this.btnReadout.Click += new System.EventHandler(this.btnReadout_Click);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnEraseHit
            // 
            resources.ApplyResources(this.btnEraseHit, "btnEraseHit");
            this.btnEraseHit.Name = "btnEraseHit";
            this.btnEraseHit.UseVisualStyleBackColor = true;
            this.btnEraseHit.Click += new System.EventHandler(this.btnEraseHit_Click);
            // 
            // lblStatusLabel
            // 
            resources.ApplyResources(this.lblStatusLabel, "lblStatusLabel");
            this.lblStatusLabel.Name = "lblStatusLabel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // imageListStatusBall
            // 
            this.imageListStatusBall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatusBall.ImageStream")));
            this.imageListStatusBall.TransparentColor = System.Drawing.Color.White;
            this.imageListStatusBall.Images.SetKeyName(0, "Aqua-Ball-Red-16x16.png");
            this.imageListStatusBall.Images.SetKeyName(1, "Aqua-Ball-Green-16x16.png");
            // 
            // pictureBoxStatusBall
            // 
            resources.ApplyResources(this.pictureBoxStatusBall, "pictureBoxStatusBall");
            this.pictureBoxStatusBall.Name = "pictureBoxStatusBall";
            this.pictureBoxStatusBall.TabStop = false;
            // 
            // lblMessageLabel
            // 
            resources.ApplyResources(this.lblMessageLabel, "lblMessageLabel");
            this.lblMessageLabel.Name = "lblMessageLabel";
            // 
            // timerUpdateMessage
            // 
            this.timerUpdateMessage.Tick += new System.EventHandler(this.timerUpdateMessage_Tick);
            // 
            // FormReadXYZ
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxStatusBall);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblStatusLabel);
            this.Controls.Add(this.btnEraseHit);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnReadout);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.lblStatusMessage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMessageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReadXYZ";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormReadXYZ_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusBall)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
