using System;
using System.IO;
using System.ComponentModel;
using Drareno.Util;

namespace Drareno.Drawing
{
	/// <summary>
	/// Lets a property grid show the page's fields as an expandable node.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PageInfo
	{
		FileArchive _archive;

		string _file;
		string _user;
		string _machine;
		string _date;
		string _version;
		string _desc;
		string _printName;
		bool _appendTimeStamp;

		public PageInfo()
		{
			Set (null);
		}

		public PageInfo (string user, string mach, string date, string vers, string desc, string pn)
		{
			// Set(null) fills all defaults first; the empty file and archive and the time stamp
			// flag stay. A null print name means ShortName is used.
			Set (null);
			_user    = (user != null ? user : "");
			_machine = (mach != null ? mach : "");
			_date    = (date != null ? date : "");
			_version = (vers != null ? vers : "");
			_desc    = (desc != null ? desc : "");
			_printName = pn;
		}

		public PageInfo(PageInfo copy)
		{
			Set (copy);
		}

		/// <summary>
		/// Gets/Sets the filename of the page to display
		/// </summary>
		[ReadOnly(true)]
		public string FileName
		{
			get 
			{
				return _file;
			}
			set
			{
				_file = value;
			}
		}

		/// <summary>
		/// Sets/gets the name of an archive, in which the pages are contained
		/// </summary>
		[ReadOnly(true)]
		public string ArchiveName
		{
			get 
			{
				return _archive.Name;
			}
			set
			{
				// A new archive is created only when the name really changes.
				if (_archive.Name != value)
				{
					_archive = FileArchive.Create(value);
				}
			}
		}

		/// <summary>
		/// Returns the combined archive/file name with stripped-off Path and Extension
		/// </summary>
		public string ShortName
		{
			get
			{
				// strip path and extension
				string filename = Path.GetFileNameWithoutExtension (_file);
				string archivename = Path.GetFileName(ArchiveName);

				// The archive keeps its extension, the file loses it, e.g. archive "C:\x\set.arc"
				// with file "p\page1.txt" gives "set.arc@page1".
				return (archivename.Length>0 ? archivename + "@" + filename  : filename);
			}
		}

		/// <summary>
		/// Returns the name, which will be used for the print job, if specified.
		/// The print name is retrieved from the file/archive name, unless it was
		/// specified explicitely by a call to RawPrintName
		/// </summary>
		public string PrintName
		{
			get 
			{
				// A null or empty explicit print name falls back to ShortName.
				string name = (_printName != null && _printName.Length>0) ? _printName : ShortName;
				if (_appendTimeStamp)
				{
					// Fourteen digits of local time are added on every read, so two reads can give
					// different job names.
					name += "_"+DateTime.Now.ToString ("yyyyMMddHHmmss");
				}
				return name;
			}
		}

		/// <summary>
		/// Returns the _explicit_ print name, but could return null
		/// </summary>
		public string RawPrintName
		{
			get
			{
				return _printName;
			}
			set
			{
				_printName = value;
			}
		}

		/// <summary>
		/// Appends a YYYYMMDDHHMMSS string onto the print job name, to be printed
		/// </summary>
		public bool AppendTimeStamp
		{
			get 
			{
				return  _appendTimeStamp;
			}
			set
			{
				_appendTimeStamp = value;
			}
		}

		/// <summary>
		/// Returns whether the page is in archive
		/// </summary>
		public bool InArchive
		{
			get 
			{
				// The default archive has an empty name, so such a page counts as a plain file.
				return (_archive != null && _archive.Name.Length > 0);
			}
		}

		/// <summary>
		/// Returns the complete, to access it (including archive, if there is one)
		/// </summary>
		public string Name
		{
			get 
			{
				return (InArchive ? _archive.Name + "@" + _file : _file);
			}
		}

		/// <summary>
		/// Returns the directory of the page's archive, or if no archive, returns the directory of the page
		/// </summary>
		public string Directory
		{
			get 
			{
				string name = (InArchive ? _archive.Name : _file);
				try 
				{
					return Path.GetDirectoryName(name);
				}
				catch (Exception ex) 
				{
					Services.Logger.LogError (this, "Directory.Get", "file=" + name, ex);
				}
				// GetDirectoryName throws on invalid path characters; the error is logged and a
				// placeholder is returned.
				return ("<unknown>");
			}
		}

		public string GetFileName (string path, int pageNr)
		{
			string archiveName = _archive.Name;
			string fileName = _file;

			if (fileName == null || fileName.Length<1)
			{
				// With no file name, the page number becomes a three-digit name, e.g. 7 gives
				// "007"; a negative number gives "Report". The path is only prepended for a plain
				// file.
				fileName = (pageNr >= 0 ? pageNr.ToString ("000") : "Report");
				if (!InArchive && path != null && path.Length>0)
				{
					fileName = FileUtil.CreatePath (path, fileName);
				}
			}
			// A name without an extension gets the page extension appended. The check sees the
			// file name only, before the archive is put in front, so a dot in the archive name
			// does not count as an extension.
			if (!Path.HasExtension (fileName))
			{
				// at this point, _DON'T_ use Path.ChangeExtension
				fileName = fileName + FileUtil.PAGE_EXT;
			}
			else
			{
				// An existing extension is replaced, e.g. "plan.dat" becomes "plan" plus the page
				// extension.
				fileName = Path.ChangeExtension (fileName, FileUtil.PAGE_EXT);
			}
			if (InArchive)
			{
				fileName = archiveName + "@" + fileName;
			}
			return (fileName);
		}

		/// <summary>
		/// Gets/Sets the person name, which created/edited the MappingSession
		/// </summary>
		public string UserName
		{
			get 
			{
				return  _user;
			}
			set
			{
				_user = value;
			}
		}

		/// <summary>
		/// Gets/Sets the name of PC, on which the MappingSession was created/edited
		/// </summary>
		public string MachineName
		{
			get 
			{
				return  _machine;
			}
			set
			{
				_machine = value;
			}
		}

		/// <summary>
		/// Gets/Sets the time the MappingSession was last edited
		/// </summary>
		public string CreationTime
		{
			get 
			{
				return  _date;
			}
			set
			{
				_date = value;
			}
		}

		/// <summary>
		/// Version information, i.e. this is used in Plotting
		/// </summary>
		public string Version
		{
			get 
			{
				return  _version;
			}
			set
			{
				_version = value;
			}
		}
		
		/// <summary>
		/// Free comment, which might be set by the user
		/// </summary>
		public string Description
		{
			get 
			{
				return  _desc;
			}
			set
			{
				_desc = value;
			}
		}

		public void Set (PageInfo info)
		{
			if (info != null)
			{
				_file = info._file;
				_archive = info._archive;
				_user = info._user;
				_machine = info._machine;
				_date = info._date;
				_version = info._version;
				_desc = info._desc;
				_printName = info._printName;
				_appendTimeStamp = info._appendTimeStamp;
			}
			else
			{
				_file    = "";
				_archive = FileArchive.Create ("");
				_user    = Environment.UserName;
				_machine = Environment.MachineName;
				_date    = DateTime.Now.ToString ("dd-MMM-yy, HH:mm:ss");
				_version = "1.0";
				_desc    = "";
				_printName = null;
				_appendTimeStamp = true;
			}
		}

		public override string ToString()
		{
			return "\"" + ((_archive.Name.Length>0) ? _archive.Name + "@" + _file : _file ) + "\"";
		}
	}
}
