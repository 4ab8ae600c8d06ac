/*
 * Holds one set of printer output settings: three Tristate choices (autosave, use of an autosave
 * directory, starting the standard program) plus the autosave directory, file name and output
 * format. Every property is a plain get and set with no checks, and ToString joins all six into
 * one line of text.
 */
using System;
using System.Text;

namespace Drareno.Services.PrinterOptions {

    /// <summary>
    /// <b>Options</b> encapsulates an entity of
    /// printer options.
    /// </summary>
    public class Options  {
        private Tristate     _useAutosave;
        private Tristate     _useAutosaveDir;
        private Tristate     _startStdPrg; 
        private String       _autosaveDir;
        private String       _autosaveFile;		
        private OutputFormat _autosaveFormat;


        /// <summary>
        /// Constructor for <b>Options</b> initializes all attributes
        /// with <i>defaults</i>. 
        /// </summary>
        public Options() {
            // Each Tristate and the format start at Unknown, and both strings start null.
            _useAutosave                = Tristate.Unknown;
            _useAutosaveDir             = Tristate.Unknown;
            _startStdPrg                = Tristate.Unknown;
            _autosaveDir                = null;
            _autosaveFile               = null;
            _autosaveFormat             = OutputFormat.Unknown;
        }

        /// <summary>
        /// Directory and Filename accept null or any string unchanged; nothing here checks the
        /// directory or combines it with the file name.
        /// </summary>
        public String Directory {
            set { _autosaveDir = value; }
            get { return _autosaveDir; }
        }
        public String Filename {
            set { _autosaveFile = value; }
            get { return _autosaveFile; }
        }
		public Tristate StartStandardProgram {
			set { _startStdPrg = value; }
			get { return _startStdPrg; }
		}
		public Tristate UseAutosave {
            set { _useAutosave = value; }
            get { return _useAutosave; }
        }
        public Tristate UseAutosaveDirectory {
            set { _useAutosaveDir = value; }
            get { return _useAutosaveDir; }
        }
        public OutputFormat Format {
            set { _autosaveFormat = value;}
            get { return _autosaveFormat; }
        }
        
        /// <summary>
        /// The order is UseAutosave, UseAutosaveDir, StartStandardProgram, Dir, File, Format. A
        /// null string appends nothing, so a fresh instance prints Dir= and File= with nothing
        /// after them.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("[Options] UseAutosave=");
            sb.Append(UseAutosave);
            sb.Append(", UseAutosaveDir=");
            sb.Append(UseAutosaveDirectory);
            sb.Append(", StartStandardProgram=");
			sb.Append(StartStandardProgram);
			sb.Append(", Dir=");
            sb.Append(Directory);
            sb.Append(", File=");
            sb.Append(Filename);
            sb.Append(", Format=");
            sb.Append(Format);
			return sb.ToString();
        }
	}
}
