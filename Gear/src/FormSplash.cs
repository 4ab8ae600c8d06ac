/*
 * A borderless, topmost splash window that fades in when it loads and fades out before it closes.
 * One timer drives both fades, and m_fadeInFlag picks the direction. A close request while the
 * window is still visible is cancelled and turned into a fade-out, which calls Close again once
 * opacity reaches zero. Clicking the picture starts that close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalraNor.Gear
{
	public class FormSplash : System.Windows.Forms.Form
	{
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.PictureBox picSplash;
		/// <summary>
		/// True while fading in, false while fading out.
		/// </summary>
		private bool m_fadeInFlag;

		private System.Windows.Forms.Timer m_fadeInOutTimer;
		
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Windows Form 디자이너 지원에 필요한 메소드입니다.
		/// 이 메소드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSplash));
			this.picSplash = new System.Windows.Forms.PictureBox();
			this.m_fadeInOutTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picSplash)).BeginInit();
			this.SuspendLayout();
			// 
			// picSplash
			// 
			this.picSplash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.picSplash, "picSplash");
			this.picSplash.Name = "picSplash";
			this.picSplash.TabStop = false;
			this.picSplash.UseWaitCursor = true;
			this.picSplash.Click += new System.EventHandler(this.picSplash_Click);
			// 
			// m_fadeInOutTimer
			// 
			this.m_fadeInOutTimer.Tick += new System.EventHandler(this.m_fadeInOutTimer_Tick);
			// 
			// FormSplash
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.picSplash);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSplash";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.UseWaitCursor = true;
			this.Load += new System.EventHandler(this.FormSplash_Load);
			((System.ComponentModel.ISupportInitialize)(this.picSplash)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public FormSplash()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		private void FormSplash_Load(object sender,EventArgs e)
		{ 
			
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Skipped in the designer so the form stays visible there; at run time the form starts
			// fully transparent.
			if (!DesignMode)
			{
				m_fadeInFlag = true;
				Opacity = 0;
				m_fadeInOutTimer.Enabled = true;
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			
			if (e.Cancel)
				return;

			// The first close is cancelled to run the fade-out. The second Close from the timer
			// sees Opacity at 0 and goes through.
			if (Opacity > 0)
			{
				m_fadeInFlag = false;
				m_fadeInOutTimer.Enabled = true;
				e.Cancel = true;
			}
		}

		private void picSplash_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Each tick moves Opacity by the interval in seconds. For example, a 50 ms interval steps
		/// 0.05 per tick, so a full fade takes 20 ticks.
		/// </summary>
		private void m_fadeInOutTimer_Tick(object sender, System.EventArgs e)
		{
			if (!m_fadeInFlag)
			{
				Opacity -= (m_fadeInOutTimer.Interval / 1000.0);

				if (Opacity > 0)
				{
					m_fadeInOutTimer.Enabled = true;
				}
				else
				{
					m_fadeInOutTimer.Enabled = false;
					
					Close();
				}
			}
			else
			{
				Opacity += (m_fadeInOutTimer.Interval / 1000.0);
				// The timer stops and the fade-in flag clears once Opacity reaches 1.
				m_fadeInOutTimer.Enabled = (Opacity < 1);
				m_fadeInFlag = (Opacity < 1);
			}
		}
	}
}
