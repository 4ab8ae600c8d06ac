using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Drareno.Logging;
using Drareno.Xml;
using Drareno.RegEditor;
using Drareno.Icons;

namespace Drareno.Services
{
	/// <summary>
	/// Summary description for ServiceRegistry.
	/// </summary>
	public class ServiceRegistry : IServiceRegistry, IServiceProvider
	{
    /// <summary>
    /// Holds the single registry; the private constructor assigns it, so it is set only once a
    /// ServiceRegistry has been built.
    /// </summary>
    private static ServiceRegistry _instance = null;

    private SortedList _servicesById;
    private Hashtable _servicesByType;
    private ArrayList _registrators;
    private int _nextServiceId;



    #region construction and init

    /// <summary>
    /// The XML formatters and the XML logger are set up before the first instance exists, so the
    /// registry's own construction and registrations can already log through them.
    /// </summary>
    static ServiceRegistry()
    {
      // first make sure that the XmlFormatterRegistry is initialized
      XmlFormatterRegistry.Init();

      // redirect the XML log to the LogService
      XmlFacade.RegisterLogger(LogService.Instance);

      // lock the ServiceRegistry and create a new one
      GetInstance();
    }



    /// <summary>
    /// Converts a byte count to whole kilobytes by integer division, e.g. 5000 gives "4"; negative
    /// deltas keep their sign.
    /// </summary>
    private static string FormatLong (long s)
    {
      return (s / 1024).ToString();
    }



    /// <summary>
    /// Forces garbage collection as long as memory can be released
    /// </summary>
    public static void ForceGarbageCollection()
    {
      // Collects at most 10 times and stops early as soon as a pass frees nothing, e.g. 900 KB,
      // 700 KB, 700 KB stops after the third pass.
      int iterations = 0;
      long final = 0;
      long initial = GC.GetTotalMemory (true);
      long prev = initial;
      bool repeat = true;

      while (repeat)
      {
        iterations++;
        GC.Collect();
        final = GC.GetTotalMemory (true);
        repeat = iterations < 10 && final < prev;
        prev = final;
      }

      LogService.LogDebug(_instance, "ForceGarbageCollection", "iterations=" + iterations
        + ", initial=" + FormatLong (initial)
        + " kb, final=" + FormatLong (final)
        + " kb, delta=" + FormatLong (initial - final)
        + " kb");
    }



    /// <summary>
    /// Gets the <i>IServiceRegistry</i> instance to use.
    /// </summary>
    /// <returns>The <i>IServiceRegistry</i> instance</returns>
    public static IServiceRegistry GetInstance()
    {
      // The null check happens outside the lock and is not repeated inside it, so two threads
      // arriving together can each build an instance; the later one overwrites _instance.
      if (_instance == null)
      {
        lock (typeof(ServiceRegistry))
          Run();
      }
      return _instance;
    }



    private static void Run()
    {
      new ServiceRegistry();
    }



    private RegistryState _state;
    /// <summary>
    /// Gets the state of the registry.
    /// </summary>
    /// <returns>The state of the registry</returns>
    public RegistryState RegistryState { get { return _state; } }



    /// <summary>
    /// _instance is assigned before InitRegistry runs, because registering the registrator and
    /// initializing RegEditor may call back into GetInstance while construction is still in
    /// progress.
    /// </summary>
    private ServiceRegistry()
    {
      _instance = this;
      _state = RegistryState.Created;

      // register error handler
      Application.ThreadException += new ThreadExceptionEventHandler (OnThreadException);

      _servicesByType = new Hashtable();
      _servicesById = new SortedList();
      _registrators = new ArrayList();
      _nextServiceId = 0;

      InitRegistry();
    }




    private void InitRegistry()
    {
      SetState (RegistryState.Initializing);

      // add the ServiceRegRegistrator
      RegisterService(typeof(IServiceRegistrator), new ServiceRegRegistrator());

      // set up the shared RegEditor instance
      RegEditor.RegEditor.Init(this);

      SetState (RegistryState.Started);
    }




    /// <summary>
    /// Kill all registered services, deallocate all <i>ServiceRegistrators</i>, and clear the registry.
    /// Note that this does not affect services that are registered without being registered by 
    /// a <i>ServiceRegistrator</i>.
    /// </summary>
    private void Terminate()
    {
      // Only a started registry is torn down; in any other state Terminate does nothing, so
      // repeated calls are harmless.
      if (_state == RegistryState.Started)
      {
        lock (this)
        {
          // set state
          SetState (RegistryState.Terminating);

          // invoke the ServiceRegistrators, which will unbind their services
          foreach (IServiceRegistrator reg in _registrators)
            reg.UnregisterServices (this);

          // The state becomes Stopped before the tables are cleared, so any registration attempted
          // during the cleanup is rejected.
          SetState (RegistryState.Stopped);

          // clear the mapping tables
          _registrators.Clear();
          _servicesById.Clear();
          _servicesByType.Clear();

          // The log service is destroyed last, because the state changes above still write to it.
          LogService.Destroy();
        }
      }
    }




    private void OnThreadException (object source, ThreadExceptionEventArgs args)
    {
      // process uncaught exception in Win32/main thread
      // Mono raises the event without a sender.
      LogService.LogError(this, "OnThreadException", "Source: " + (source != null ? source.GetType() : null), args.Exception);
    }

    #endregion




    #region internals

    /// <summary>
    /// Exposes the live sorted table, whose entries are DictionaryEntry pairs keyed by ID; callers
    /// must not modify it.
    /// </summary>
    internal IEnumerable ServiceEntries
    {
      get { return _servicesById; }
    }




    internal IEnumerable ServiceRegistrators
    {
      get { return _registrators; }
    }




    internal int NextServiceId
    {
      get { return _nextServiceId; }
    }




    #endregion




    // --------------------------------------------------------------------------
    //     SERVICE REGISTRATION AND REGISTRATORS
    // --------------------------------------------------------------------------

    #region service registration

    private void SetState (RegistryState state)
    {
      RegistryState prev = _state;
      _state = state;

      // Listeners hear only two transitions, Initializing to Started and Started to Terminating;
      // every change is logged.
      if (prev == RegistryState.Initializing && _state == RegistryState.Started)
        RegistryEvents.TriggerRegistryStateChanged (this, ServiceEventArgs.OpCode.RegistryInitialized);
      else if (prev == RegistryState.Started && _state == RegistryState.Terminating)
        RegistryEvents.TriggerRegistryStateChanged (this, ServiceEventArgs.OpCode.RegistryTerminating);

      LogService.LogInfo(this, "SetState", "RegistryState changed: from '" + prev + "' to '" + _state + "'");
    }




    /// <summary>
    /// Registers all services provided by a <i>ServiceRegistrator</i>.
    /// </summary>
    /// <param name="reg"></param>
    private void RegisterRegistrator(IServiceRegistrator reg)
    {
      // A null registrator is ignored, and registration failures are logged rather than thrown so
      // that one bad registrator does not stop the rest.
      if (reg != null)
      {
        try
        {
          RegisterService (typeof(IServiceRegistrator), reg);
        }
        catch (Exception x)
        {
          LogService.LogError(this, "RegisterRegistrators", "Unable to register the ServiceRegistrator '" + reg.GetType().Name +"'!", x);
        }
      }
    }



    /// <summary>
    /// Registrators are matched by concrete type, so only one instance of each registrator class
    /// can be registered.
    /// </summary>
    private IServiceRegistrator LookupRegistrator (IServiceRegistrator reg)
    {
      foreach (IServiceRegistrator registrator in _registrators)
      {
        if (registrator.GetType() == reg.GetType())
          return registrator;
      }
      return null;
    }




    /// <summary>
    /// Register a service of the type implemented by a <i>ServiceRegistrator</i>.
    /// </summary>
    /// <param name="type">the type of the service</param>
    /// <param name="service">the service instance</param>
    /// <returns>the ID of the newly added service</returns>
    public int RegisterService (Type type, object service)
    {
      // Locking the instance serializes registration against unregistering and lookups that also
      // lock it.
      lock (this)
      {
        // check state
        if (_state == RegistryState.Terminating || _state == RegistryState.Stopped)
        {
          LogService.LogError(this, "RegisterService", "Attempt to access the ServiceRegistry in state '" + _state + "'", null);
          throw new InvalidOperationException("ServiceRegistry is not available!");
        }

        // argument checks
        if (service == null)
          throw new ArgumentException ("Registered service not instantiated");

        // Throws if type is null, because it is dereferenced here.
        if (! type.IsAssignableFrom(service.GetType()))
        {
          LogService.LogError(this, "RegisterService", "Registered service '" + service.GetType().Name
            + "' does not implement the type '" + type.Name + "'!", null);
          throw new InvalidCastException ("Registered service does not implement the given type");
        }


        // register ServiceRegistrator?
        IServiceRegistrator registrator = service as IServiceRegistrator;
        // Registrators get an ID entry but are not added to the type table, so GetService(Type)
        // never returns them.
        if (registrator != null)
        {
          // make sure that the registrator is not already registered
          if (LookupRegistrator(registrator) == null)
          {
            // add registrator to collection
            _registrators.Add(registrator);

            // add to Id mapper
            int regId = _nextServiceId++;
            // The ID is consumed and the entry stored before RegisterServices runs, so services
            // the registrator adds receive higher IDs.
            ServiceEntry regEntry = new ServiceEntry (type, registrator, regId);
            _servicesById.Add (regId, regEntry);

            // finally, invoke it
            registrator.RegisterServices(this);

            LogService.LogInfo(this, "RegisterService", "Registered ServiceRegistrator '" + service.GetType().Name + "'");

            // return Id of new registrator entry
            return regId;
          }
          else
          {
            LogService.LogWarning(this, "RegisterService", "ServiceRegistrator '" + service.GetType().Name + "' already registered!");
            // A duplicate registrator returns -1 and does not consume an ID.
            return -1;
          }
        }
        else
        {
          // add to Id mapping table
          int serviceId = _nextServiceId++;
          ServiceEntry entry = new ServiceEntry (type, service, serviceId);
          _servicesById.Add (serviceId, entry);
          
          // add to Type mapping table
          ArrayList list = (ArrayList)_servicesByType[type];
          // Each type keeps a list in registration order, and GetService(Type) reads its last
          // element.
          if (list == null)
          {
            list = new ArrayList();
            list.Add (entry);
            _servicesByType.Add (type, list);
          }
          else
            list.Add (entry);

          LogService.LogInfo(this, "RegisterService", "Registered Service of type '" + type.Name + "'");

          RegistryEvents.TiggerServiceAdded (this, type, serviceId);

          // return ID
          return serviceId;
        }
      } // lock
    }




    /// <summary>
    /// Unregister a service.
    /// Note that a service cannot be unregistered that was implemented by a service registrator. This service 
    /// will be unregistered when this service registrator is treated as a service and unregistered!
    /// </summary>
    /// <param name="type">service type (ignored for <i>ServiceRegistrator</i> services)</param>
    /// <param name="service">service instance</param>
    /// <returns>the ID of the removed service</returns>
    public int UnregisterService (Type type, object service)
    {
      lock (this)
      {
        // check state
        if (_state == RegistryState.Stopped)
        {
          LogService.LogError(this, "UnregisterService", "Attempt to access the ServiceRegistry in state '" + _state + "'", null);
          throw new InvalidOperationException("ServiceRegistry is not available!");
        }


        // unregister ServiceRegistrator?
        IServiceRegistrator registrator = service as IServiceRegistrator;
        // Registrators are removed and told to unbind their services before their own ID entry is
        // removed; type is only passed along to the event.
        if (registrator != null)
        {
          registrator = LookupRegistrator (registrator);
          if (registrator != null)
          {
            // remove the registrator
            _registrators.Remove(registrator);

            // perform the unregistrator's service cleanup code
            registrator.UnregisterServices(this);


            // Stays -1 if no ID entry holds this exact instance.
            int regId = -1;
            for (int i = 0; i < _servicesById.Count; i++)
            {
              if (((ServiceEntry)_servicesById.GetByIndex(i)).Service == service)
              {
                regId = (int) _servicesById.GetKey (i);
                break;
              }
            }

            // Listeners are told while the ID still resolves, so they can look the service up.
            RegistryEvents.TiggerServiceRemoved (this, type, regId);

            // remove Id mapping entries
            if (regId >= 0)
              _servicesById.Remove (regId);

            LogService.LogInfo(this, "UnregisterService", "Unregistered ServiceRegistrator '" + service.GetType().Name + "'");

            // return ID
            return regId;
          }
          else
          {
            LogService.LogWarning(this, "RegisterService", "ServiceRegistrator '" + service.GetType().Name + "' not found!");
            return -1;
          }
        } // if ServiceRegistrator


        ArrayList serviceList = (ArrayList)_servicesByType[type];

        if (serviceList != null)
        {
          // iterating from the end - assume that last service added is first to remove
          for (int i = serviceList.Count - 1; i >= 0; i--)
          {
            ServiceEntry foundEntry = (ServiceEntry) serviceList[i];

            if (foundEntry.Type == type && foundEntry.Service == service)
            {
              // Listeners are told while the ID still resolves, so they can look the service up.
              RegistryEvents.TiggerServiceRemoved (this, type, foundEntry.Id);

              // remove entry from mapping tables
              serviceList.Remove (foundEntry);

              // An empty list is dropped from the table, so lookups see null rather than an empty
              // list.
              if (serviceList.Count < 1)
                _servicesByType.Remove (type);

              _servicesById.Remove (foundEntry.Id);

              LogService.LogInfo(this, "UnregisterService", "Unregistered Service of type '" + type.Name + "'");

              // return ID
              return foundEntry.Id;
            }
          }
        }

        // Returned when the type has no list or the instance is not registered under that exact
        // type.
        return -1;

      } // lock
    }




    /// <summary>
    /// Gets an enumeration or all registered services (of any type).
    /// </summary>
    /// <returns></returns>
    public ICollection GetServices()
    {
      lock (this)
      {
        // The wrapper enumerates the live collection, so iterating it outside the lock while the
        // registry changes can throw.
        return new ServiceEnumerable (_servicesById.Values);
      }
    }




    /// <summary>
    /// Gets an enumeration of registered service with an exact type.
    /// </summary>
    /// <param name="type">type of the services</param>
    /// <returns>an enumeration of services with exact type</returns>
    public ICollection GetServices (Type type)
    {
      lock (this)
      {
        ArrayList list = (ArrayList)_servicesByType[type];
        // An unknown type gives a null list, which ServiceEnumerable turns into an empty
        // enumeration.
        return new ServiceEnumerable (list);
      }
    }




    /// <summary>
    /// Gets an enumeration of all registered services that implement (inherit) a given service type.
    /// </summary>
    /// <param name="type">the service type to search for</param>
    /// <returns>an enumeration of service implementing (inheriting) the given type</returns>
    public IEnumerable GetImplementingServices (Type type)
    {
      lock (this)
      {
        ArrayList list = new ArrayList();
        foreach (ServiceEntry entry in _servicesById.Values)
        {
          // This also matches registrators, since they sit in the ID table.
          if (type.IsAssignableFrom (entry.Service.GetType()))
            list.Add (entry);
        }
        return new ServiceEnumerable (list);
      }
    }





    private class ServiceEnumerable : ICollection
    {
      private ICollection _en = null;
        
      internal ServiceEnumerable (ICollection en)
      {   
        _en = en;
      }

      public int Count
      {
        get { return (_en != null) ? _en.Count : 0; }
      }

      public bool IsSynchronized
      {
        get { return false; }
      }

      public object SyncRoot
      {
        get { return this; }
      }

      public void CopyTo (Array array, int index)
      {
        foreach (object service in this)
          array.SetValue (service, index++);
      }
        
        
      public IEnumerator GetEnumerator()
      {
        // A null source yields an enumerator that is empty rather than throwing.
        return new ServiceEnumerator ((_en != null) ? _en.GetEnumerator() : null);
      }
    }




    private class ServiceEnumerator : IEnumerator
    {
      private IEnumerator _en = null;
        
        
      internal ServiceEnumerator (IEnumerator en)
      {
        _en = en;
      }
        
      public object Current
      {
        // Unwraps a ServiceEntry to its service, which only fits sources that yield ServiceEntry
        // objects.
        get { return (_en != null) ? ((ServiceEntry) _en.Current).Service : null; }
      }
        
      public bool MoveNext()
      {
        return (_en != null) ? _en.MoveNext() : false;
      }
        
      public void Reset()
      {
        if (_en != null)
          _en.Reset();
      }
    }



    /// <summary>
    /// Gets the Service for the given ID
    /// </summary>
    /// <param name="id">ID of the service</param>
    /// <returns>the service or <i>null</i></returns>
    public object GetService (int id)
    {
      lock (this)
      {
        ServiceEntry entry = (ServiceEntry) _servicesById[id];
        return (entry != null) ? entry.Service : null;
      }
    }




    /// <summary>
    /// Gets a service for a certain type.
    /// Note: this method delivers the 'most recent' service of that type, i.e. services are returned in LIFO order.
    /// </summary>
    /// <param name="type">the service type to search for</param>
    /// <returns>the <i>most recent</i> service instance of that type</returns>
    public object GetService (Type type)
    {
      // iterate over available services
      ArrayList list = (ArrayList) _servicesByType[type];

      // This read takes no lock, unlike the other lookups.
      if (list != null && list.Count > 0)
        return ((ServiceEntry)list[list.Count - 1]).Service;
      else 
        return null;
    }



    internal class ServiceEntry
    {
      public Type Type;
      public object Service;
      public int Id;


      public ServiceEntry (Type type, object service, int id)
      {
        Type = type;
        Service = service;
        Id = id;
      }
    }





    /// <summary>
    /// Runs on a timer thread. It terminates the registry, notifies listeners, exits the
    /// application, and then wakes Exit(); a failure during notification or exit is only written to
    /// debug output.
    /// </summary>
    static void InvokeExit (object state)
    {
      // perform the shutdown sequence
      _instance.Terminate();

      // finally shut down Windows app
      try 
      {
        // inform listeners about the shutdown
        RegistryEvents.TriggerShutdown (_instance);

        Application.Exit();
        // Mono's Exit ends only this thread's loop.
        Drareno.Applic.ApplicationStarter.ExitShared();
      }
      catch (Exception x) 
      {	
        Debug.WriteLine ("[ServiceRegistry.InvokeExit] caught " + x);
      }

      // signal Exit() to continue
      lock (typeof(ServiceRegistry))
        Monitor.PulseAll (typeof(ServiceRegistry));
    }




    /// <summary>
    /// Initiates and blocks the shutdown sequence, except for the details about how 
    /// the runtime environment (windows, console, ...) is terminated. For this call the 
    /// user thread (i.e. the application) is blocked. The shutdown mechanism takes up
    /// a background thread.
    /// </summary>
    public static void Exit()
    {
      // The lock is taken before the timer starts, so the shutdown's final pulse cannot come
      // before this thread waits for it.
      lock (typeof(ServiceRegistry))
      {
        // create a timer that starts the shutdown sequence
        // so that this method can block
        System.Threading.Timer timer = new System.Threading.Timer (new TimerCallback (InvokeExit), null, 0, Timeout.Infinite);

        // wait for the shutdown to complete (or the 10 seconds timeout)
        Monitor.Wait (typeof(ServiceRegistry), 10000);
      }
    }




    #endregion
  }
}
