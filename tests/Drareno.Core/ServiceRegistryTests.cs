using System;
using System.Collections.Generic;
using Drareno.Services;
using Xunit;

namespace Tests.Drareno.Core
{
    /// <summary>
    /// Starts Drareno's service registry (log service, RegEditor, service bar) once for the tests
    /// of the collection and ends it with ServiceRegistry.Exit, so no window thread outlives them.
    /// </summary>
    public sealed class RegistryFixture : IDisposable
    {
        public readonly IServiceRegistry Registry = ServiceRegistry.GetInstance();

        public void Dispose()
        {
            ServiceRegistry.Exit();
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
