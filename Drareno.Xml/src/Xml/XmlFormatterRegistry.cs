using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;

using Drareno.Logging;
using Drareno.Services.Xml;

namespace Drareno.Xml
{
	/// <summary>
	/// This class offers access to a registy of IFormatters used for transforming a
	/// type to XML and back again.
	/// </summary>
	public class XmlFormatterRegistry : IXmlFormatterRegistry
	{
		private static XmlFormatterRegistry _instance = new XmlFormatterRegistry();
		private static bool _initialized = false;

		/// <summary>
		/// Access to the Global IFormatter registry.
		/// </summary>
		public static IXmlFormatterRegistry Instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// This will initialize the Registry, and ensure that basic assemblies are
		/// loaded up correctly.  Should be called BEFORE any Parsing of Formatters ever.<br></br>
		/// Note: This may find *.dll and/or *.exe assemblies with IXmlFormatter descendants.
		/// Therefore, programmers are discouraged from placing other programs in the
		/// services directory.
		/// </summary>
		public static void Init()
		{
			// This flag is not guarded by a lock, so two threads calling Init at the same moment
			// could both scan.
			if (_initialized) return;
			_initialized = true;
			// The library's own formatters are registered first, so formatters from the scanned
			// assemblies are added after them.
			Assembly mainAss = typeof(XmlFormatterRegistry).Assembly;	
			AddFromAssembly(mainAss);

			ArrayList inOrderAssemblies = AutoSetup();
			if (inOrderAssemblies != null) {
				Assembly loadedAss;
				foreach (string s in inOrderAssemblies) {
					loadedAss = Assembly.Load(s);
					// The library's own assembly also turns up in the directory scan; skipping it
					// by full name keeps its formatters from being added twice.
					if (loadedAss.FullName != mainAss.FullName) {
						AddFromAssembly(loadedAss);
					}
				}
			}
		}

		/// <summary>
		/// Class informing the IXmlFormatter Dependency routine of the name and
		/// dependencies of a loaded assembly.
		/// </summary>
		public class Entry
		{
			/// <summary>
			/// The loaded assembly in question.
			/// </summary>
			public Assembly Assembly;
			private ArrayList dependencies;

			/// <summary>
			/// Constructor for Entry Class.
			/// </summary>
			/// <param name="ass">The assembly to model.</param>
			public Entry(Assembly ass)
			{
				Assembly = ass;
				dependencies = new ArrayList();
			}

			/// <summary>
			/// If all dependencies have been satisfied, this returns True.
			/// </summary>
			public bool Resolved
			{
				// Resolved becomes true once every recorded dependency has been removed, including
				// duplicates.
				get { return dependencies.Count < 1; }
			}

			/// <summary>
			/// Adds a loaded assembly to the list of dependencies needed
			/// to resolve this class's assembly correctly.
			/// </summary>
			/// <param name="name">The name of the assembly.</param>
			public void AddDependency(string name)
			{
				// we don't care if it's doubled here.
				dependencies.Add(name);
			}

			/// <summary>
			/// Removes a loaded assembly from the list of dependencies needed
			/// to resolve this class's assembly correctly.
			/// </summary>
			/// <param name="ass">The name of a dependency to remove.</param>
			public void RemoveDependency(string ass)
			{
				// Only one occurrence is removed per call; Remove is followed by break because the
				// list cannot change while it is being enumerated.
				foreach(string s in dependencies) {
					if (ass == s) {
						dependencies.Remove(s);
						break;
					}
				}
			}
		}

		private static ArrayList AutoSetup()
		{
			// The scan covers only the folder holding this library, not the application's working
			// directory.
			string assDir = Path.GetDirectoryName(typeof(XmlFormatterRegistry).Assembly.Location);
			ArrayList retArr = new ArrayList();
			ArrayList entries = new ArrayList();
			Assembly ass;
			string entryString;

			// search all dll's and exe's for those with IFormatter classes.
			foreach (string extension in new string[] { "*.dll", "*.exe" }) {
				foreach (string f in Directory.GetFiles(assDir, extension)) {
					try {
						// Files that fail to load or to enumerate types are skipped without a log
						// entry.
						ass = Assembly.LoadFrom(f);

						foreach (Type t in ass.GetTypes()) {
							// check to be sure that the entry has a default, visible
							// constructor.  IXmlFormatter does not require this be so,
							// so this is the earliest we can detect it.
							if (!t.IsAbstract && typeof(IXmlFormatter).IsAssignableFrom(t)) {	
								ConstructorInfo ci = t.GetConstructor(Type.EmptyTypes);
								if (ci != null && ci.IsPublic) {
									entries.Add(new Entry(ass));
									// One qualifying type is enough; each assembly gets only one
									// Entry.
									break;
								}
							}
						}
					} catch (Exception) {
					}
				}
			}

			// Find and keep track of dependencies
			foreach (object o in entries) {
				Entry e = (Entry)o;
				ass = e.Assembly;
				entryString = "Found Assembly '"+ass.GetName().Name+"' -- Dependencies: ";
				// Only references to other formatter assemblies in this scan count as
				// dependencies; framework references are ignored.
				foreach (AssemblyName n in ass.GetReferencedAssemblies()) {
					foreach (object p in entries) {
						Entry e2 = (Entry)p;
						if (e2.Assembly.FullName == n.FullName) {
							e.AddDependency(n.FullName);
							break;
						}
					}
				}
			}

			// Loop over all left-over ones until there are none left.
			bool loop = true;
			// This is a topological sort: an assembly is emitted only after every formatter
			// assembly it references. With A referencing B, B comes out first. Assemblies in a
			// reference cycle never resolve and are left out of the result.
			while (loop) {
				loop = false;
				// Walking backwards lets RemoveAt run without skipping the next entry.
				for (int i=entries.Count-1;i>=0;i--) {
					Entry e = (Entry)(entries[i]);
					ass = e.Assembly;
					if (e.Resolved) {
						retArr.Add(ass.FullName);
						entries.RemoveAt(i);
						foreach (object o in entries) {
							Entry p = (Entry)o;
							p.RemoveDependency(ass.FullName);
						}
						loop = true;
					}
				}
			}
			return retArr;
		}

		/// <summary>
		/// Loops through the registry to look for a matching formatter to the given type.<br></br>
		/// First, an exact match is attempted.  Then, each IXmlFormatter is checked to see if
		/// it can serialize the given type (i.e. the object is assignable to FormatType)
		/// </summary>
		/// <param name="t">The type to find a formatter for.</param>
		/// <returns>The IXmlFormatter that is able to serialize the given type, or null
		/// if none was found.</returns>
		public static IXmlFormatter Lookup(Type t)
		{
			return Instance.Lookup(t);
		}

		/// <summary>
		/// Loops through the registry to look for a IXmlFormatter with a matching name.
		/// </summary>
		/// <param name="n">The name of the class being found.</param>
		/// <returns>The matching IXmlFormatter, or null no match was found.</returns>
		public static IXmlFormatter Lookup(string n)
		{
			return Instance.Lookup(n);
		}

		/// <summary>
		/// Adds one IXmlFormatter to the registry.  This does not allow for
		/// duplicates.
		/// </summary>
		/// <param name="f">The IXmlFormatter to add.</param>
		public static void Add(IXmlFormatter f)
		{
			Instance.Add(f);
		}

		/// <summary>
		/// Removes an IXmlFormatter from the registry.  If the given formatter
		/// is not in the registry, the function has no effect.
		/// </summary>
		/// <param name="f">The IXmlFormatter to remove.</param>
		public static void Remove(IXmlFormatter f)
		{
			Instance.Remove(f);
		}

		/// <summary>
		/// Given an assembly, each declared IXmlFormatter that has a default constructor
		/// is added to the registry.  If a formatter is already registered for the given
		/// type, the old formatter will not be removed.  Therefore, later assemblies loaded
		/// will override assemblies loaded earlier.
		/// </summary>
		/// <param name="ass">The assembly to search for formatters in.</param>
		public static void AddFromAssembly(Assembly ass)
		{
			Instance.AddFromAssembly(ass);
		}

		/// <summary>
		/// Given an assembly, each declared IXmlFormatter that has a default constructor
		/// is removed from the registry.  If a declared type is not already in the registry,
		/// then no formatters will be removed.
		/// </summary>
		/// <param name="ass">The assembly to search for formatters in.</param>
		public static void RemoveFromAssembly(Assembly ass)
		{
			Instance.RemoveFromAssembly(ass);
		}

		/// <summary>
		/// Protected Constructor; This class is treated like a singleton and
		/// cannot be instantiated by the user.
		/// </summary>
		private XmlFormatterRegistry()
		{
			_formatters = new ArrayList();
		}

		#region IXmlRegistry Explicit Interface Implementations.

		private ArrayList _formatters;

		IXmlFormatter IXmlFormatterRegistry.Lookup(Type t)
		{
			lock (this) {
				// The exact type and then each base class are checked first, so the most specific
				// formatter wins over one registered for an ancestor.
				for (Type base_class = t; base_class != null && base_class != typeof(object) ; base_class = base_class.BaseType) {
					foreach (object o in _formatters) {
						IXmlFormatter f = (IXmlFormatter) o;
						Type ft = f.FormatType;
						if (ft == base_class)
							return f;
					}
				}
				// Interfaces and other assignable types are tried only if no class in the chain
				// matched, and then in registration order.
				foreach (object o in _formatters) {
					IXmlFormatter f = (IXmlFormatter) o;
					Type ft = f.FormatType;
					if (ft.IsAssignableFrom(t))
						return f;
				}
				return null;
			}
		}

		IXmlFormatter IXmlFormatterRegistry.Lookup(string n)
		{
			lock (this) {
				// The first formatter registered with this name wins.
				foreach (IXmlFormatter f in _formatters) {
					string fn = f.FormatName;
					if (fn == n)
						return f;
				}
				return null;
			}
		}

		void IXmlFormatterRegistry.Add(IXmlFormatter f)
		{
			lock (this) {
				// Contains compares with Equals, so it only blocks adding the same formatter
				// instance twice.
				if (! _formatters.Contains(f)) {
					_formatters.Add(f);
				}
			}
		}

		void IXmlFormatterRegistry.Remove(IXmlFormatter f)
		{
			lock (this) {
				if (_formatters.Contains(f)) {
					_formatters.Remove(f);
				}
			}
		}

		void IXmlFormatterRegistry.AddFromAssembly(Assembly ass)
		{
			lock (this) {
				foreach (Type t in ass.GetTypes()) {
					if (! t.IsAbstract && typeof(IXmlFormatter).IsAssignableFrom(t)) {
						ConstructorInfo ci = t.GetConstructor(Type.EmptyTypes);
						if (ci != null) {
							IXmlFormatter f = (IXmlFormatter) ci.Invoke(Type.EmptyTypes);
							// A new instance is created on every call, so loading the same
							// assembly twice registers its formatters twice; unlike AutoSetup, a
							// non-public parameterless constructor is accepted here.
							_formatters.Add(f);
						}
					}
				}
			}
		}

		void IXmlFormatterRegistry.RemoveFromAssembly(Assembly ass)
		{
			lock (this) {
				foreach (Type t in ass.GetTypes()) {
					if (! t.IsAbstract && typeof(IXmlFormatter).IsAssignableFrom(t)) {
						ConstructorInfo ci = t.GetConstructor(Type.EmptyTypes);
						if (ci != null) {
							// Only the first instance of each type is removed, so formatters
							// registered twice still leave one copy behind.
							for (int j=0;j<_formatters.Count;j++) {
								IXmlFormatter f = (IXmlFormatter) _formatters[j];
								if (f.GetType() == t) {
									_formatters.RemoveAt(j);
									break;
								}
							}
						}
					}
				}
			}
		}

		#endregion
	}	
	
}
