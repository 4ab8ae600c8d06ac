using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Services;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Tests.Drareno.Core.RegistryLastOrderer", "Tests")]

namespace Tests.Drareno.Core
{
    /// <summary>
    /// Runs the "Drareno registry" collection last: its end calls ServiceRegistry.Exit, which ends
    /// the application's message loops for the whole process.
    /// </summary>
    public class RegistryLastOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            List<ITestCollection> ordered = new List<ITestCollection>(testCollections);
            ordered.Sort((a, b) => (a.DisplayName == "Drareno registry").CompareTo(b.DisplayName == "Drareno registry"));
            return ordered;
        }
    }

    /// <summary>
    /// Starts Drareno's service registry (log service, service bar, RegEditor and the tools its
    /// scan registers) once for the tests of the collection, and ends it with ServiceRegistry.Exit.
    /// Both wait until Drareno's window threads are idle, so no other test draws at the same time.
    /// </summary>
    public sealed class RegistryFixture : IDisposable
    {
        public readonly IServiceRegistry Registry;

        public RegistryFixture()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Registry = ServiceRegistry.GetInstance();
            // The RegEditor's thread answers once its constructor has registered what its scan found.
            FieldInfo editor = typeof(ServiceRegistry).Assembly.GetType("Drareno.RegEditor.RegEditor")
                .GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            DateTime end = DateTime.Now.AddSeconds(60);
            Form form;
            while (((form = editor.GetValue(null) as Form) == null || !form.IsHandleCreated) && DateTime.Now < end)
                Thread.Sleep(100);
            Settle();
            Settle();
        }

        public void Dispose()
        {
            List<Form> views = Views();
            ServiceRegistry.Exit();
            DateTime end = DateTime.Now.AddSeconds(10);
            while (views.Exists(v => !v.IsDisposed) && DateTime.Now < end)
                Thread.Sleep(100);
        }

        private List<Form> Views()
        {
            List<Form> views = new List<Form>();
            views.Add(ApplicBar.Instance);
            Form editor = typeof(ServiceRegistry).Assembly.GetType("Drareno.RegEditor.RegEditor")
                .GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) as Form;
            if (editor != null)
                views.Add(editor);
            foreach (IApplication app in Registry.GetImplementingServices(typeof(IApplication)))
                if (app.View != null)
                    views.Add(app.View);
            return views;
        }

        // Each window thread runs what was queued for it before it answers.
        private void Settle()
        {
            foreach (Form view in Views())
            {
                try { view.Invoke(new MethodInvoker(delegate { })); }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }
        }
    }

    [CollectionDefinition("Drareno registry")]
    public class RegistryCollection : ICollectionFixture<RegistryFixture> { }

    [Collection("Drareno registry")]
    public class ServiceRegistryTests
    {
        private readonly IServiceRegistry _registry;

        public ServiceRegistryTests(RegistryFixture fixture)
        {
            _registry = fixture.Registry;
        }

        public interface IProbeService : IService { }

        private class ProbeService : IProbeService { }

        // Without a public constructor, so the RegEditor's scan of the bin folder does not
        // register it by itself.
        private class ProbeRegistrator : IServiceRegistrator
        {
            public readonly ProbeService Service = new ProbeService();
            private bool _registered;
            internal ProbeRegistrator() { }
            public bool Registered { get { return _registered; } }
            public void RegisterServices(IServiceRegistry registry)
            {
                registry.RegisterService(typeof(IProbeService), Service);
                _registered = true;
            }
            public void UnregisterServices(IServiceRegistry registry)
            {
                registry.UnregisterService(typeof(IProbeService), Service);
                _registered = false;
            }
        }

        // A registrator's service is found by type and by id; unregistering the registrator
        // removes it, and removal listeners can still resolve it while they are told.
        [Fact]
        public void RegistratorServiceIsFoundAndListenersHearItsRemoval()
        {
            IServiceRegistry registry = _registry;
            Assert.Equal(RegistryState.Started, ((ServiceRegistry)registry).RegistryState);

            ProbeRegistrator registrator = new ProbeRegistrator();
            int addedId = -1;
            List<object> removed = new List<object>();
            ServiceEvent onAdded = (source, args) => { if (args.Type == typeof(IProbeService)) addedId = args.Id; };
            ServiceEvent onRemoved = (source, args) => { if (args.Type == typeof(IProbeService)) removed.Add(args.Registry.GetService(args.Id)); };
            RegistryEvents.ServiceAdded += onAdded;
            RegistryEvents.ServiceRemoved += onRemoved;
            try
            {
                Assert.True(registry.RegisterService(typeof(IServiceRegistrator), registrator) >= 0);
                Assert.True(registrator.Registered);
                Assert.Same(registrator.Service, registry.GetService(typeof(IProbeService)));
                Assert.Same(registrator.Service, registry.GetService(addedId));

                Assert.True(registry.UnregisterService(typeof(IServiceRegistrator), registrator) >= 0);
                Assert.Equal(new object[] { registrator.Service }, removed);
                Assert.Null(registry.GetService(typeof(IProbeService)));
                Assert.Null(registry.GetService(addedId));
            }
            finally
            {
                RegistryEvents.ServiceAdded -= onAdded;
                RegistryEvents.ServiceRemoved -= onRemoved;
            }
        }
    }
}
