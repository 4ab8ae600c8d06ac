using Drareno.Controls;
using Drareno.Logging;
using Drareno.Resources;
using Drareno.Serial;
using Drareno.Services;
using Drareno.Services.Persistence;
using Drareno.Xml;
using Drareno.Persistence;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Drareno.Applic
{
	/// <summary>
	/// This is a base class for the view part of several
	/// ...ServiceView components.
	/// </summary>
	public abstract class ServiceViewBase : Form
	{
		#region Private constants, methods, fields, etc.

		/// <summary>
		/// name of the properties file used to store the user's default settings of the Quindos window
		/// settings of the QuindosServiceView.
		/// </summary>
		private static readonly string DEF_PROPS;

		/// <summary>current screen width</summary>
		private static readonly int SCR_WIDTH;
		/// <summary>current screen height</summary>
		private static readonly int SCR_HEIGHT;

		/// <summary>minimum window height</summary>
		private static readonly int MIN_HEIGHT;

		/// <summary>
		/// This static variable refers to the Default window properties read from and stored
		/// to the user's home directory.
		/// </summary>
		private static DefaultProperties _defaultProps;

		/// <summary>
		/// This static variable refers to the default two-letter language name initialized
		/// from the user's default culture information.
		/// </summary>
		private static string _defaultLanguage;

		/// <summary>
		/// This static variable refers to a Serializer instance
		/// </summary>
		private static ControlSerializer _serializer;

		/// <summary>
		/// This constructor reads the Default window properties settings 
		/// from the user's home directory.
		/// </summary>
		static ServiceViewBase()
		{
			// The shared defaults file is read once per process. When missing, it is written with
			// the built-in defaults so the user can edit it later.
			DEF_PROPS = "DefaultViewProperties.xml";

			SCR_WIDTH = SystemInformation.PrimaryMonitorSize.Width;
			SCR_HEIGHT = SystemInformation.PrimaryMonitorSize.Height;
			// Smallest usable height: minimized height plus caption, top and bottom borders and
			// one menu bar, plus 2 pixels. This is used as the minimum height in
			// DefaultMinWindowSize.
			MIN_HEIGHT = SystemInformation.MinimizedWindowSize.Height
				+ SystemInformation.CaptionHeight
				+ SystemInformation.BorderSize.Height * 2
				+ SystemInformation.MenuHeight + 2;

			_serializer = new ControlSerializer();

			_defaultProps = new DefaultProperties();
			IFileService ufs = FileServiceFactory.Instance.CreateUserFileService(_defaultProps);

			if (ufs != null)
			{
				Stream stream = null;
				try
				{
					if (ufs.FileExists(DEF_PROPS))
					{
						stream = ufs.GetInputStream(DEF_PROPS);
						// A file that parses to something other than DefaultProperties is ignored,
						// and the built-in defaults stay.
						DefaultProperties props = XmlFacade.Parse(stream) as DefaultProperties;
						if (props != null)
						{
							_defaultProps = props;
						}
					}
					else
					{
						LogInfo(null, "ServiceViewBase.<cctor>", "Creating DefaultProperties file");
						stream = ufs.GetOutputStream(DEF_PROPS);
						XmlFacade.Format(_defaultProps, stream);
					}
				}
				catch(Exception) {}
				finally
				{
					if (stream != null)
					{
						stream.Flush();
						stream.Close();
						stream = null;
					}
				}
			}
			else
			{
				LogInfo(null, "ServiceViewBase.<cctor>", "Unable to restore DefaultProperties!");
			}

			// The installed OS UI language is the fallback. A non-empty DefaultLanguage in the
			// defaults file overrides it.
			_defaultLanguage = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
			if (_defaultProps.DefaultLanguage != null
				&& _defaultProps.DefaultLanguage.Length > 0)
			{
				_defaultLanguage = _defaultProps.DefaultLanguage;
			}
		}

		/// <summary>
		/// <para>The internal static property <c>ShowMenuItemIcons</c> determines whether
		/// menu items are to display icons.</para>
		/// </summary>
		internal static bool ShowMenuItemIcons
		{
			get { return _defaultProps.MenuItemIcons; }
		}

		/// <summary>
		/// <para>The internal static property <c>DefaultLanguage</c> returns the default
		/// ISO two-letter language name from user's default culture info.</para>
		/// </summary>
		internal static string DefaultLanguage
		{
			get { return _defaultLanguage; }
		}

		/// <summary>
		/// <para>The internal static property <c>DefaultWindowSize</c> returns the
		/// default window ssize from the Static Default Properties.</para>
		/// </summary>
		internal static System.Drawing.Size DefaultWindowSize
		{
			get { return _defaultProps.DefaultWindowSize; }
		}

		/// <summary>
		/// <para>The internal static property <c>DefaultMinWindowSize</c> returns the
		/// minimum window ssize from the Static Default Properties.</para>
		/// </summary>
		internal static System.Drawing.Size DefaultMinWindowSize
		{
			get { return new System.Drawing.Size(_defaultProps.MinimumWindowWidth, MIN_HEIGHT); }
		}

		/// <summary>
		/// <para>The internal static property <c>DefaultLocation</c> returns the
		/// ssize from the Static Default Properties.</para>
		/// </summary>
		internal static System.Drawing.Point DefaultLocation
		{
			get
			{
				System.Drawing.Size size = _defaultProps.DefaultWindowSize;
				// Centers a window of the default size on the primary monitor. For example, a
				// 1920x1080 screen and an 800x600 window give (560, 240).
				return new System.Drawing.Point((SCR_WIDTH - size.Width)/2, (SCR_HEIGHT-size.Height)/2);
			}
		}
		#endregion

		#region public static FormatLog method

		public static string FormatLog(object source,
			string method, string type, string msg, Exception exc)
		{
			//
			// Format the log string according to the logging convention:
			//   [Sender.Method] *Type* Message[: exc]
			//
			// where
			//   Sender := object sending the log
			//   Method := function logging the message
			//   Type   := log level (Info, Warning or Error)
			//   Message:= text passed by the logging function
			//   exc    := optional descriptive text of an exception
			//
			StringBuilder sb = new StringBuilder();
			sb.Append('[');
			if (source != null)
			{
				sb.Append(source.GetType().Name);
				sb.Append('.');
			}
			sb.Append(method);
			sb.Append("] *");
			sb.Append(type);
			sb.Append("* ");
			sb.Append(msg);
			if (exc != null)
			{
				sb.Append(": ");
				sb.Append(exc.ToString());
			}
			return sb.ToString();
		}

		private static void LogDebug(object source, string method,
			string msg)
		{
		}

		private static void LogInfo(object source, string method,
			string msg)
		{
			LogService.LogInfo(source, method, msg);
		}

		private static void LogWarning(object source, string method,
			string msg)
		{
			LogService.LogWarning(source, method, msg);
		}

		private static void LogError(object source, string method,
			string msg, Exception exc)
		{
			LogService.LogError(source, method, msg, exc);
		}
		#endregion

		#region Creation and protected properties of *this instance

		/// <summary>
		/// <para>This standard constructor initializes <i>*this</i> instance of
		/// type ServiceViewBase.</para>
		/// </summary>
		public ServiceViewBase ()
		{
			// Globalization settings must be culture invariant:
			Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

			IFileServiceFactory ffact = FileServiceFactory.Instance;
			_fileService = ffact.CreateUserFileService(this);
		
			// Resource file name derives from ServiceName. For example, a view named FooView uses
			// "FooView.Text.xml". Properties use "FooView.Properties.xml".
			_rscName = ServiceName + ".Text.xml";
			_rscFullName = FileServiceFactory.CreateServicePath(this) + _rscName;

			_currentLanguage = _defaultLanguage;
			_supportedLanguages = new string[0];
			_onTop = false;

			_staticBoxes = new MessageBoxInfo[] 
				{
					new MessageBoxInfo(this, "ErrorWrongDirectory", "Profile is not stored in the Default Directory",
						"Invalid Directory", MessageBoxButtons.OK, MessageBoxIcon.Hand),
					new MessageBoxInfo(this,"ConfirmCreation", "Create empty text resource file?",
						"Confirmation",  MessageBoxButtons.YesNo, MessageBoxIcon.Question),
					new MessageBoxInfo(this,"OpenProfile",
						"Profile (*.xml)|*.xml|All Files (*.*)|*.*",
						"Load Profile...", MessageBoxButtons.OK, MessageBoxIcon.None),
					new MessageBoxInfo(this,"SaveProfile",
						"Profile (*.xml)|*.xml|All Files (*.*)|*.*",
						"Save Profile...", MessageBoxButtons.OK, MessageBoxIcon.None),
				};

			_langItem = new IconMenuItem("Language", "Language.ico");
			_contentsItem = new IconMenuItem("Contents...", "Contents.ico");
			_contentsItem.Shortcut = Shortcut.F1;
			_contentsItem.Click += new EventHandler(OnClickContents);
			// Help is offered only when the help file exists and the derived view names a topic
			// through HelpFile.
			_contentsItem.Enabled = File.Exists(QuindosHelpFile) && null != HelpFile;

			_onTopItem = new IconMenuItem("Always on Top", "OnTop.ico");
			_onTopItem.ShowInToolBar = true;
			_onTopItem.CheckBox = true;
			_onTopItem.Click += new EventHandler(OnClickOnTop);
		}

		/// <summary>
		/// The abstract method <c>CreateViewProperties</c> copies the current properties
		/// of the ServiceView to a new ViewProperties container.
		/// </summary>
		protected abstract ViewProperties CreateViewProperties();

		/// <summary>
		/// The virtual property <c>ViewProperties</c> returns the
		/// properties the ServiceView wants persisted.
		/// </summary>
		protected virtual ViewProperties ViewProperties
		{
			//
			// A derived ServiceView should overwrite that property and
			// return its CreateViewProperties method.
			// That method copies current properties to a new ViewProperties
			// container and persists this container.
			//
			get
			{
				// The language is stamped onto whatever the derived class returns, so every saved
				// profile carries the current language.
				ViewProperties viewProps = CreateViewProperties();
				viewProps.Language = _currentLanguage;
				return viewProps;
			}

			//
			// Overridden Properties of a derived ServiceView should regularly
			// call that implementation when additionaly restoring the ViewProperties.
			//
			set
			{
				// Null is ignored, which leaves the current language untouched when no profile
				// could be read.
				if (value != null)
				{
					// A profile's language is taken as stored, without checking it against
					// _supportedLanguages. The later RestoreTextResource falls back to the default
					// if it is not offered.
					_currentLanguage = value.Language;
				}
			}
		}

		/// <summary>
		/// <para>The protected virtual property <c>ServiceName</c> represents
		/// the properties the ServiceView wants persisted.</para>
		/// </summary>
		protected virtual string ServiceName
		{
			get { return this.GetType().Name; }
		}
		#endregion

		#region Other protected and public properties

		private string ViewPropertiesFileName
		{
			get { return ServiceName + ".Properties.xml"; }
		}

		/// <summary>
		/// This property returns the filename of the paqnet of an external help function if existing!
		/// </summary>
		protected string QuindosHelpFile
		{
			// First looks relative to the startup folder, then under a fixed install path. A null
			// from the first lookup triggers the second.
			get { return GetQuindosHelpFile(Application.StartupPath)  ?? GetQuindosHelpFile(@"c:\program files\quindos7\ploserver\bin"); }
		}

		private string GetQuindosHelpFile(string startupPath)
		{
			string helpFile = null;
			try
			{
				DirectoryInfo di = new DirectoryInfo(startupPath);
				if (di != null && di.Exists)
				{
					// Climbs two levels from the start folder, then expects
					// Quindos7\Documentation\<language>. The current language is tried first, then
					// the default language.
					di = di.Parent;
				}
				if (di != null && di.Exists)
				{
					di = di.Parent;
				}
				if (di != null && di.Exists)
				{
					// AA/BB
					string cp = di.FullName + Path.DirectorySeparatorChar + "Quindos7" + Path.DirectorySeparatorChar + "Documentation" + Path.DirectorySeparatorChar;

					if (Directory.Exists(cp + _currentLanguage))
					{
						di = new DirectoryInfo(cp + _currentLanguage);
					}
					else if (Directory.Exists(cp + _defaultLanguage))
					{
						di = new DirectoryInfo(cp + _defaultLanguage);
					}
					else
					{
						di = null;
					}
				}
				if (di != null)
				{
					helpFile = di.FullName + Path.DirectorySeparatorChar + "Q7upgtut.chm";
				}
			}
			catch (Exception) {}
				
			return helpFile;
		}


		/// <summary>
		/// This property returns the filename of the paqnet of an external help function if existing!
		/// </summary>
		protected virtual string HelpFile
		{
			get { return null; }
		}

		private void OnClickContents(object sender, EventArgs args)
		{
			try
			{
				Help.ShowHelp(this, QuindosHelpFile, HelpFile);
			}
			catch (Exception exc)
			{
				LogError(this, "OnClickContents", "Unable to load file '"+HelpFile+"'", exc);
			}
		}
		#endregion

		// *** Globalization: Language handling ----------------------------------
		#region Language handling

		/// <summary>
		/// <para>The property <c>TextResourceFileName</c> represents the
		/// name of the text resource file.</para>
		/// </summary>
		public string TextResourceFileName
		{
			get { return _rscName; }
		}

		/// <summary>
		/// <para>The property <c>SupportedLanguages</c> represents a list of languages
		/// supported by the text resources of *this service view.</para>
		/// </summary>
		public string[] SupportedLanguages
		{
			get { return _supportedLanguages; }
		}

		/// <summary>
		/// <para>The property <c>CurrentLanguage</c> contains the current state of the language settings.</para>
		/// </summary>
		public string CurrentLanguage
		{
			get { return _currentLanguage; }
			set
			{
				// Any value that is not among _supportedLanguages, including null and empty, falls
				// back to _defaultLanguage, not to the previous language.
				if (_currentLanguage != value)
				{
					if (value != null && value.Length > 0)
					{
						foreach(string lang in _supportedLanguages)
						{
							if (lang == value)
							{
								SetCurrentLanguage(value);
								return;
							}
						}
					}
					SetCurrentLanguage(_defaultLanguage);
				}
			}
		}

		private void SetCurrentLanguage(string lang)
		{
			// The equality guard keeps the restore and store from running when the language is
			// unchanged. RestoreTextResource can set CurrentLanguage again, and the guard stops
			// that from recursing without end.
			if (_currentLanguage != lang)
			{
				_currentLanguage = lang;
				RestoreTextResource();
				StoreProperties();
			}
		}
		#endregion
		
		/// <summary>
		/// <para>The protected property <c>StaticBoxes</c> contains prepared <c>MessageBoxInfo</c> objects
		/// for often used MessageBoxes.</para>
		/// </summary>
		protected MessageBoxInfo[] StaticBoxes
		{
			get { return _staticBoxes; }
		}

		/// <summary>
		/// <para>The public property <c>FileService</c> returns the user's file service for
		/// *this ServiceView.</para>
		/// </summary>
		public IFileService FileService
		{
			get { return _fileService; }
		}

		/// <summary>
		/// The public readonly property <c>LanguageItem</c> allows to access the
		/// context menu item invoking other language settings.
		/// </summary>
		public MenuItem LanguageItem
		{
			get { return _langItem; }
		}

		/// <summary>
		/// The public readonly property <c>ContentsItem</c> allows to access the
		/// context menu item invoking online contents.
		/// </summary>
		public MenuItem ContentsItem
		{
			get { return _contentsItem; }
		}

		/// <summary>
		/// The public property <c>AlwaysOnTop</c> allows to access
		/// the flag for the context menu item 'Always on Top'
		/// </summary>
		public bool AlwaysOnTop
		{
			get { return _onTop; }
			// Keeps the window flag, the menu check mark and the stored flag in step in a single
			// assignment.
			set { TopMost = _onTopItem.Checked = _onTop = value; }
		}

		/// <summary>
		/// The public method <c>GetOnTopItem</c> allows to access the
		/// context menu item toggling the always on top flag.
		/// </summary>
		public IconMenuItem GetOnTopItem(ImageList images)
		{
			// Adds the item's icon to the caller's list on each call. Calling this twice adds the
			// image twice, and the item points at the last copy.
			images.Images.Add(_onTopItem.Image);
			_onTopItem.ImageIndex = images.Images.Count-1;
			return _onTopItem;
		}

		/// <summary>
		/// The protected virtual method <c>OnVisibleChanged</c> handles the visibility
		/// changes of the window.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// TopMost is reapplied on visibility and focus changes so the window keeps its on-top
			// state, for example after a modal dialog.
			TopMost = _onTop;
			base.OnVisibleChanged (e);
		}

		/// <summary>
		/// The protected virtual method <c>OnGotFocus</c> handles the focus to
		/// the window.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			TopMost = _onTop;
			base.OnGotFocus (e);
		}

		/// <summary>
		/// The protected method <c>ShowDialog</c> shows a given CommonDialog
		/// and sets the view window to non-topmost.
		/// </summary>
		protected DialogResult ShowDialog(CommonDialog dialog)
		{
			if (this.InvokeRequired)
			{
				// Dialogs must be shown on the UI thread. Calls from other threads are marshalled
				// synchronously with Invoke.
				return (DialogResult)this.Invoke(new DialogDlg(ExecShowDialog), new Object[] { dialog });
			}
			else
			{
				return ExecShowDialog(dialog);
			}
		}

		/// <summary>
		/// The private method <c>ExecShowDialog</c> shows the given CommonDialog
		/// and sets the view window to non-topmost.
		/// </summary>
		private DialogResult ExecShowDialog(CommonDialog dialog)
		{
			// Topmost is dropped while the modal dialog is open, so the dialog is not hidden
			// behind this window, and restored afterwards.
			TopMost = false;
			DialogResult ret = dialog.ShowDialog(this);
			TopMost = _onTop;
			return ret;
		}

		/// <summary>
		/// The protected method <c>ShowDialog</c> shows a given Form
		/// and sets the view window to non-topmost.
		/// </summary>
		protected DialogResult ShowDialog(Form dialog)
		{
			if (this.InvokeRequired)
			{
				return (DialogResult)this.Invoke(new FormDlg(ExecShowForm), new Object[] { dialog });
			}
			else
			{
				return ExecShowForm(dialog);
			}
		}

		/// <summary>
		/// The private method <c>ExecShowForm</c> shows the given Form
		/// and sets the view window to non-topmost.
		/// </summary>
		protected DialogResult ExecShowForm(Form dialog)
		{
			TopMost = false;
			DialogResult ret = dialog.ShowDialog(this);
			TopMost = _onTop;
			return ret;
		}

		/// <summary>
		/// The protected method <c>OnLanguageChanged</c> is to be called (overridden)
		/// when the language has been changed. Then we should also reset the default
		/// values for the user dialogs to use.
		/// </summary>
		protected virtual void OnLanguageChanged()
		{
		}

		/// <summary>
		/// This public non-virtual method invokes the internal virtual implementation method
		/// RestorePropertiesInternal(bool interactive), that will restore window properties and
		/// window text resources.
		/// </summary>
		public void RestoreProperties()
		{
			RestoreProperties(false);
		}
		
		/// <summary>
		/// This public non-virtual method invokes the internal virtual implementation method
		/// RestorePropertiesInternal(bool interactive),that will restore window properties and
		/// window text resources.
		/// </summary>
		/// <param name="interactive">
		/// <para> if <b>bool</b> interactive is set to <i>true</i> the user's choice of a properties file will be displayed,
		/// otherwise not.</para>
		/// </param>
		public void RestoreProperties(bool interactive)
		{
			if (this.InvokeRequired)
			{
				// Invoke blocks until the UI thread has finished the restore.
				this.Invoke(new BoolDlg(RestorePropertiesInternal), new Object[] { interactive } );
			}
			else
			{
				RestorePropertiesInternal(interactive);
			}
		}


		/// <summary>
		/// This protected virtual method restores window properties and
		/// window text resources for the user's window display of this view class.
		/// </summary>
		/// <param name="interactive">
		/// <para> if <b>bool</b> interactive is set to <i>true</i> the user's choice of a properties file will be displayed,
		/// otherwise not.</para>
		/// </param>
		protected virtual void RestorePropertiesInternal(bool interactive)
		{
			// current viewport
			string propsFileName = ViewPropertiesFileName;

			// user interaction
			if (interactive)
			{
				bool abort = false;
				bool valid = false;

				// current directory
				string dir = Path.GetDirectoryName(_fileService.RootDirectory).ToLower();

				OpenFileDialog dlg = new OpenFileDialog();

				do 
				{
					dlg.InitialDirectory = dir;
					dlg.DefaultExt = ".xml";
					dlg.FileName = propsFileName;

					// selection properties
					dlg.Multiselect = false;
					dlg.CheckFileExists = true;

					// additional properties
					dlg.AddExtension = true;
					dlg.Filter = StaticBoxes[2].Text;
					dlg.Title = StaticBoxes[2].Caption;

					if (ShowDialog(dlg) == DialogResult.Cancel)
					{
						abort = true;
					}
					else
					{
						string selectedDir = Path.GetDirectoryName(dlg.FileName).ToLower();
						// A file picked in another directory shows the "wrong directory" box and
						// reopens the dialog. The loop ends only on Cancel or a file in the root
						// directory.
						if (selectedDir != dir)
						{
							StaticBoxes[0].Show();
						}
						else
						{
							valid = true;
						}
					}
				}
				while (!abort && !valid);

				// Only the file name is kept, because the file service resolves names relative to
				// its own root.
				propsFileName = Path.GetFileName(dlg.FileName);
				dlg.Dispose();

				if (abort)
				{
					return;
				}
			}

			// restore properties
			LogDebug(this, "RestoreProps", "Profile Name: " + propsFileName);

			Stream stream = null;
			ViewProperties viewProps = null;
			try
			{
				stream = _fileService.GetInputStream(propsFileName);
				if (stream != null)
				{
					viewProps = XmlFacade.Parse(stream) as ViewProperties;
				}
				else
				{
					LogWarning(this, "RestoreProps",
						"Property file not found: '"+ViewPropertiesFileName+"'.");
				}
			}
			catch(Exception exc)
			{
				LogError(this, "RestoreProps", "Restoring of service properties failed", exc);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}

			if (viewProps == null)
			{
				LogDebug(this, "RestoreProps", "Create Default Properties");
				// With no readable profile, the view's current state becomes the profile, so the
				// restore still sets the language and reloads texts.
				viewProps = CreateViewProperties();
			}

			LogDebug(this, "RestoreProps", "Setting ViewProperties...");
			// Goes through the virtual property so derived views restore their own settings. Their
			// overrides are expected to call this base setter so the language is restored too.
			this.ViewProperties = viewProps;

			if (viewProps != null)
			{
				RestoreTextResource();
			}
		}

		/// <summary>
		/// This public non-virtual method invokes the internal virtual implementation method
		/// StorePropertiesInternal(),that will restore window properties and
		/// window text resources.
		/// </summary>
		public void StoreProperties()
		{
			StoreProperties(false);
		}

		/// <summary>
		/// This public non-virtual method invokes the internal virtual implementation method
		/// StorePropertiesInternal(bool interactive), that will restore window properties and
		/// window text resources.
		/// </summary>
		/// <param name="interactive">
		/// <para> if <b>bool</b> interactive is set to <i>true</i> the user's choice of a properties file will be displayed,
		/// otherwise not.</para>
		/// </param>
		public void StoreProperties(bool interactive)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new BoolDlg(StorePropertiesInternal), new Object[] { interactive } );
			}
			else
			{
				StorePropertiesInternal(interactive);
			}
		}

		/// <summary>
		/// The protected method <c>StorePropertiesInternal</c> stores the window properties.
		/// </summary>
		/// <param name="interactive">
		/// <para> if <b>bool</b> interactive is set to <i>true</i> the user's choice of a properties file will be displayed,
		/// otherwise not.</para>
		/// </param>
		protected void StorePropertiesInternal(bool interactive)
		{
			// current viewport
			string propsFileName = ViewPropertiesFileName;

			// user interaction
			if (interactive)
			{
				bool abort = false;
				bool valid = false;

				// current directory; made here, since the dialog can only open and accept a folder that exists
				Directory.CreateDirectory(_fileService.RootDirectory);
				string dir = Path.GetDirectoryName(_fileService.RootDirectory).ToLower();;

				SaveFileDialog dlg = new SaveFileDialog();

				do 
				{
					dlg.InitialDirectory = _fileService.RootDirectory;
					dlg.DefaultExt = ".xml";
					dlg.FileName = propsFileName;
		
					// additional properties
					dlg.CheckFileExists = false;
					dlg.Filter = StaticBoxes[3].Text;
					dlg.Title = StaticBoxes[3].Caption;

					if (ShowDialog(dlg) == DialogResult.Cancel)
					{
						abort = true;
					}
					else
					{
						string selectedDir = Path.GetDirectoryName(dlg.FileName).ToLower();
						if (selectedDir != dir)
						{
							StaticBoxes[0].Show();
						}
						else
						{
							valid = true;
						}
					}
				}
				while (!abort && !valid);

				propsFileName = Path.GetFileName(dlg.FileName);
				dlg.Dispose();
	
				if (abort)
				{
					return;
				}
			}

			// store properties
			LogDebug(this, "StoreProps", "Profile Name: " + propsFileName);

			Stream stream = null;
			try
			{
				// The properties are gathered before the file is opened, so a failure in
				// CreateViewProperties leaves no output stream behind.
				ViewProperties viewProps = this.ViewProperties;	
				stream = _fileService.GetOutputStream(propsFileName);
				XmlFacade.Format(viewProps, stream);
			}
			catch(Exception exc)
			{
				System.Diagnostics.Debug.WriteLine("[ServiceView.StoreProps] Saving of service properties failed: " + exc.Message + "\n-->" + exc.StackTrace);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
		}

		/// <summary>
		/// The public method <c>RestoreTextResource</c> begins an asynchroneous invokation
		/// of RestoreTextResourceInternal().
		/// </summary>
		public void RestoreTextResource()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(RestoreTextResourceInternal));
			}
			else
			{
				RestoreTextResourceInternal();
			}
		}

		/// <summary>
		/// Method to retrieve the resource input stream either from an
		/// embedded resource or from either of both file sources.
		/// </summary>
		/// <returns> <see cref="Stream"/> the stream or null (if not found) </returns>
		private Stream GetResourceInputStream()
		{
			// An embedded resource with the full service path wins. The user's file copy is used
			// only when no embedded resource exists.
			Stream stream = RscUtil.GetResourceStream(_rscFullName);
			if (stream == null)
			{
				stream = _fileService.GetInputStream(_rscName);
			}
			return stream;
		}

		/// <summary>
		/// The protected virtual method <c>RestoreTextResourceInternal</c>
		///  invokes the services method ImportFromXml.
		/// </summary>
		protected virtual void RestoreTextResourceInternal()
		{

			if (_rscName != null && _rscName.Length > 0)
			{
				Stream stream = null;
				try
				{
					_langItem.MenuItems.Clear();

					// The "Default" item always comes first and is built even when no resource
					// file exists, so the menu always offers the default language.
					System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(DefaultLanguage);
					MenuItem mi = new IconMenuItem();

					mi.Text = string.Format("Default ({0})", culture.EnglishName.ToLower());
					mi.RadioCheck = true;
					mi.Click += new EventHandler(OnClickLanguage);
					_langItem.MenuItems.Add(mi);

					stream = GetResourceInputStream();
					if (stream != null)
					{
						_supportedLanguages = _serializer.GetSupportedLanguages(stream);

						if (_supportedLanguages.Length > 0)
						{
							_langItem.MenuItems.Add(new IconMenuItem("-"));
						}

						// generate menu and find out whether a supported language (except
						// default language) has been selected
						bool found = false;
						// The menu order here must stay "Default", separator, then one item per
						// entry of _supportedLanguages in the same order, because OnClickLanguage
						// maps menu indices back to this array by position.
						foreach(string lang in _supportedLanguages)
						{
							try
							{
								culture = new System.Globalization.CultureInfo(lang);
								IconMenuItem langMi = new IconMenuItem();
								langMi.Text = string.Format("{0} ({1})",
										culture.NativeName.ToLower(),
										culture.EnglishName.ToLower());
								langMi.RadioCheck = true;
								langMi.Click += new EventHandler(OnClickLanguage);
					
								if (lang == this.CurrentLanguage)
								{
									found = langMi.Checked = true;
								}
								_langItem.MenuItems.Add(langMi);
							}
							catch(Exception) {}
						}

						// if no supported language is current, then set a fall-back language
						if (!found)
						{
							mi.Checked = true;	// it's the default language mi
							// Runs before ImportFromXml, so the texts are imported for the
							// fallback language. The setter may itself call RestoreTextResource
							// and StoreProperties through SetCurrentLanguage if the language
							// actually changes.
							this.CurrentLanguage = _defaultLanguage;
						}
						// The same stream was already read by GetSupportedLanguages. What
						// ImportFromXml sees depends on how the serializer consumes and positions
						// that stream.
						_serializer.ImportFromXml(this, stream, this.CurrentLanguage);

						OnLanguageChanged();
					}
					else
					{
						mi.Checked = true;
						// The empty resource file is offered only when the defaults file enables
						// CreateTextResourceFile, and it is written only after the user agrees.
						if (_defaultProps.CreateTextResourceFile)
						{
							string text = StaticBoxes[1].Text;
							// The prepared box text is extended with the target path only for this
							// one display, then reset. Otherwise the path would pile up on every
							// call.
							StaticBoxes[1].Text = text + "\n\"" + _rscFullName + "\"";
							DialogResult ret = StaticBoxes[1].Show();
							StaticBoxes[1].Text = text;

							if (ret == DialogResult.Yes)
							{
								// save the original menu items
								// NOTE: the export function automatically adds all specified characteristics
								// since the language menu is included, then the language menu must be cleared
								// and recreated after the export
								MenuItem[] langItems = new MenuItem[_langItem.MenuItems.Count];
								_langItem.MenuItems.CopyTo(langItems, 0);
								_langItem.MenuItems.Clear();

								stream = _fileService.GetOutputStream(_rscName);
								_serializer.ExportToXml(this, stream);

								// recreate the language menu
								_langItem.MenuItems.AddRange(langItems);
							}
						}
					}
				}
				catch(Exception exc)
				{
					LogError(this, "RestoreTextResource", "Restoring of TextResource failed", exc);
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
				}
			}
			else
			{
				LogWarning(this, "RestoreTextResource", "Name of TextResource not initialized");
			}
		}

		/// <summary>
		/// This public non-virtual method invokes the internal virtual implementation method
		/// StoreTextResourceInternal(XmlDocument res), that will restore window properties and
		/// window text resources.
		/// </summary>
		public void StoreTextResource(XmlDocument res)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new XmlDlg(StoreTextResourceInternal), new object[] { res } );
			}
			else
			{
				StoreTextResourceInternal(res);
			}
		}

		/// <summary>
		/// The protected virtual method <c>StoreTextResourceInternal</c> stores the text resources.
		/// </summary>
		/// <param name="res">name of the resources</param>
		protected virtual void StoreTextResourceInternal(XmlDocument res)
		{
			if (_rscName != null && _rscName.Length > 0)
			{
				// The stream is opened outside the try, so an exception from GetOutputStream
				// itself propagates to the caller.
				Stream stream = _fileService.GetOutputStream(_rscName);
				if (stream != null)
				{
					try
					{
						res.Save(stream);
					}
					catch(Exception exc)
					{
						LogError(this, "StoreTextResource", "Storing of TextResource failed", exc);
					}
					finally
					{
						if (stream != null)
						{
							stream.Close();
						}
					}
				}
				else
				{
					LogError(this, "StoreTextResource", "Unable to store TextResource", null);
				}
			}
			else
			{
				LogWarning(this, "StoreTextResource", "Name of TextResource not initialized");
			}
		}

		/// <summary>
		/// This public non-virtual method invokes the internal non-virtual implementation method
		/// ImportTextResourceInternal(XmlDocument text)
		/// </summary>
		/// <param name="res">XmlDocument with text resources</param>
		public void ImportTextResource(XmlDocument res)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new XmlDlg(ImportTextResourceInternal), new object[] { res } );
			}
			else
			{
				ImportTextResourceInternal(res);
			}
		}
		
		/// <summary>
		/// The protected non-virtual method <c>ImportTextResourceInternal</c>
		/// imports the text resource in parameter <param>XmlDocument res</param>.
		/// </summary>
		/// <param name="res">name of the resource</param>
		protected void ImportTextResourceInternal(XmlDocument res)
		{
			if (res != null)
			{
				Stream stream = null;
				try
				{
					_langItem.MenuItems.Clear();

					System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(DefaultLanguage);
					MenuItem mi = new IconMenuItem();

					mi.Text = string.Format("Default ({0})",culture.EnglishName.ToLower());
					mi.RadioCheck = true;
					mi.Click += new EventHandler(OnClickLanguage);
					_langItem.MenuItems.Add(mi);

					_supportedLanguages = _serializer.GetSupportedLanguages(res);

					if (_supportedLanguages.Length > 0)
					{
						_langItem.MenuItems.Add(new IconMenuItem("-"));
					}

					// generate menu and find out whether a supported language (except
					// default language) has been selected
					bool found = false;
					// Same layout rule as in RestoreTextResourceInternal: "Default", separator,
					// then languages in array order, so OnClickLanguage can map menu index to
					// array index.
					foreach(string lang in _supportedLanguages)
					{
						try
						{
							culture = new System.Globalization.CultureInfo(lang);
							mi = new IconMenuItem();
							mi.Text = string.Format("{0} ({1})",
								culture.NativeName.ToLower(),
								culture.EnglishName.ToLower());
							mi.RadioCheck = true;
							mi.Click += new EventHandler(OnClickLanguage);
					
							if (lang == this.CurrentLanguage)
							{
								found = mi.Checked = true;
							}
							_langItem.MenuItems.Add(mi);
						}
						catch(Exception) {}
					}

					// if no supported language is current, then set a fall-back language
					if (!found)
					{
						// Setting an empty string goes through the CurrentLanguage setter, which
						// falls back to _defaultLanguage for null or empty values.
						this.CurrentLanguage = String.Empty;
					}
					_serializer.ImportFromXml(this, res, this.CurrentLanguage);
				}
				catch(Exception exc)
				{
					LogError(this, "ImportTextResource", "Restoring of TextResource failed", exc);
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
				}
			}
		}

		private delegate XmlDocument RXmlDlg();

		/// <summary>
		/// This public non-virtual method a call either to the internal virtual
		/// implementation method ExportTextResourceInternal() or to invoke it.
		/// </summary>
		/// <returns>the exported text resource <b>XmlDocument</b> if the text resource in its invocation is not null, </returns>
		/// otherwise <i>null</i>
		public XmlDocument ExportTextResource()
		{
			if (this.InvokeRequired)
			{
				return this.Invoke(new RXmlDlg(ExportTextResourceInternal) ) as XmlDocument;
			}
			else
			{
				return ExportTextResourceInternal();
			}
		}

		/// <summary>
		/// This public non-virtual method implementation returns a XmlDocument containting
		/// the the whole resources of this ServiceView. 
		/// </summary>
		/// <returns>the exported text resource <b>XmlDocument</b>, 
		/// but ware: the language settings will be updated!
		/// </returns>
		public XmlDocument ExportTextResourceInternal()
		{
			Stream stream = null;
			XmlDocument doc = null;
 
			try
			{
				stream = GetResourceInputStream();
				if (stream != null)
				{
					doc = new XmlDocument();
					doc.Load(stream);
				}
			}
			catch(Exception exc)
			{
				LogError(this, "ImportTextResource", "Import of TextResource failed", exc);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}

			if (doc != null)
			{
				// The loaded file is brought into line with a freshly exported resource of the
				// current form, so the result matches the form's present controls.
				_serializer.NormalizeTextResource(doc, CreateTextResource());
				return doc;
			}
			else
			{
				LogInfo(this, "ExportTextResource", "Create empty TextResource file");
				XmlDocument emptyRes = CreateTextResource();
				// With no resource available, a fresh export is returned and also saved as the
				// user's resource file.
				StoreTextResource(emptyRes);
				return emptyRes;
			}
		}

		/// <summary>
		/// The public non-virtual method <c>CreateTextResource</c> begins an asynchroneous invokation
		/// of CreateTextResourceInternal().
		/// </summary>
		/// <returns>the XmlDocument generated by its internal implementation
		/// CreateTextResourceInternal()</returns>
		public XmlDocument CreateTextResource()
		{
			if (this.InvokeRequired)
			{
				return this.Invoke(new RXmlDlg(CreateTextResourceInternal) ) as XmlDocument;
			}
			else
			{
				return CreateTextResourceInternal();
			}
		}

		/// <summary>
		/// The protected non-virtual method <c>CreateTextResource</c>
		/// invokes the services method ExportToXml with 'this'
		/// as argument.
		/// </summary>
		/// <returns>the XmlDocument of the newly created text resource file</returns>
		/// <exception cref="Exception">XmlException shows type of and reason for catched exception</exception>
		protected XmlDocument CreateTextResourceInternal()
		{
			try
			{
				// Same reason as in RestoreTextResourceInternal: the language submenu is detached
				// during export so its generated items do not appear in the text resource, then
				// reattached.
				MenuItem[] mis = new MenuItem[_langItem.MenuItems.Count];
				_langItem.MenuItems.CopyTo(mis, 0);
				_langItem.MenuItems.Clear();

				XmlDocument doc = _serializer.ExportToXml(this);
				_langItem.MenuItems.AddRange(mis);

				return doc;
			}
			catch (Exception exc)
			{
				LogError(this, "CreateTextResource", "Creation of TextResource failed", exc);
			}
			// Null on failure. Callers such as ExportTextResourceInternal may pass this null on.
			return null;
		}

		/// <summary>
		/// The public non-virtual method <c>MergeTextResources</c> is used to
		/// merge two different text resources.
		/// </summary>
		/// <param name="resource">the current text resource</param>
		/// <param name="inserted">the text resource to be inserted</param>
		public void MergeTextResources(XmlDocument resource, XmlDocument inserted)
		{
			_serializer.MergeTextResources(resource, inserted);
		}

		#region Event Handlers

		/// <summary>
		/// This method <c>OnClickLanguage</c> sets the current language option.
		/// </summary>
		/// <param name="sender">Object invoking a message event</param>
		/// <param name="args">Parameters of that event</param>
		private void OnClickLanguage(object sender, EventArgs args)
		{
			MenuItem mi = (sender as MenuItem);
			foreach (MenuItem mi2 in _langItem.MenuItems)
			{
				// Radio-style check: exactly the clicked item ends up checked, whatever the
				// language change below does.
				mi2.Checked = (mi2 == mi);
			}

			// Index 0 is the "Default" item and index 1 is the separator, so supported language i
			// sits at menu index i+2. With three languages, indices 2..4 map to
			// _supportedLanguages[0..2]. The separator (index 1) falls through both branches and
			// changes nothing.
			int index = _langItem.MenuItems.IndexOf(mi);
			if (index == 0)
			{
				SetCurrentLanguage(_defaultLanguage);
			}
			else if (index > 1 && index - 1 <= _supportedLanguages.Length
				&& _currentLanguage != _supportedLanguages[index-2])
			{
				SetCurrentLanguage(_supportedLanguages[index-2]);
			}
		}

		/// <summary>
		/// This method <c>OnClickOnTop</c> sets the always on top option.
		/// </summary>
		/// <param name="sender">Object invoking a message event</param>
		/// <param name="e">Parameters of that event</param>
		private void OnClickOnTop(object sender, EventArgs e)
		{
			AlwaysOnTop = !_onTop;
		}
		#endregion

		#region Other protected and private helper methods

		/// <summary>
		/// This protected method <c>ForceGarbageCollection</c> has been added for
		/// those situations, wherein the ServiceView may run a high load potential task.
		/// Now we release all memory space that may no longer be referenced and thus
		/// kept for further usage.
		/// </summary>
		protected void ForceGarbageCollection()
		{
			ServiceRegistry.ForceGarbageCollection();
		}
		#endregion

		#region Private fields -----------------------------------------

		/// <summary>
		/// This private field refers to the window properties and
		/// window text resources.
		/// </summary>
		private IFileService _fileService;

		/// <summary>This private field refers to the language menu item</summary>
		private IconMenuItem _langItem;

		/// <summary>This private field refers to the Help->Content menu item</summary>
		private IconMenuItem _contentsItem;

		/// <summary>This private field allows to switch to Always-On-Top</summary>
		private IconMenuItem _onTopItem;

		/// <summary>The resource file is bases on the current ServiceView</summary>
		private string _rscName;

		/// <summary>The resource full file name is bases on the current ServiceView</summary>
		private string _rscFullName;

		/// <summary>This field contains the current language setting</summary>
		private string _currentLanguage;

		/// <summary>This field contains a list of supported languages in the text resource file</summary>
		private string[] _supportedLanguages;

		/// <summary>This field contains the Always-on-Top flag</summary>
		private bool _onTop;

		/// <summary>This field contains prepared message boxes</summary>
		private MessageBoxInfo[] _staticBoxes;
		#endregion

		#region Delegates for asynchronous invocation ----------------------
		/// <summary>
		/// Delegate for MyMethod when a Visibility Flag is required
		/// </summary>
		private delegate void BoolDlg(bool flag);

		/// <summary>
		/// Delegate for the asynchronous implementation of ...
		/// </summary>
		private delegate DialogResult DialogDlg(CommonDialog dialog);

		/// <summary>
		/// Delegate for the asynchronous implementation of ...
		/// </summary>
		private delegate DialogResult FormDlg(Form dialog);

		/// <summary>
		/// Delegate for MyMethod when a XmlDocument is required
		/// </summary>
		private delegate void XmlDlg(XmlDocument doc);
		#endregion
	}
	// end of abstract class ServiceViewBase
}
