/*
 * Integration tests that drive WcfFtpMount against the in-process stub mount service over net.tcp.
 * xUnit creates a new class instance per test, so each test gets its own host: the constructor
 * opens it on a free loopback port and Dispose aborts it. The tests cover settings stored and read
 * back through the service, equality by id, a service fault reaching the caller, and recovery
 * after the service restarts.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using QuavaVex.PersistPro.Model.Wcf;
using QuavaVex.PersistPro.WcfProxy;
using Xunit;

namespace PersistPro.Tests
{
    public class WcfFtpMountTests : IDisposable
    {
        private readonly string address;
        /// <summary>
        /// Not readonly because the restart test replaces the host with a new one at the same
        /// address.
        /// </summary>
        private ServiceHost host;

        public WcfFtpMountTests()
        {
            // Port 0 lets the OS choose a free port. The listener is stopped before the host
            // opens, so the host can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            address = "net.tcp://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/MountService";
            listener.Stop();
            host = Stubs.MountService.Host(address);
        }

        public void Dispose()
        {
            // Abort tears the host down at once without waiting on open sessions. It acts on
            // whichever host the field holds last.
            host.Abort();
        }

        [Fact]
        public void FtpSettingsAreWrittenToAndReadFromTheService()
        {
            var mount = new WcfFtpMount(Guid.NewGuid(), new ProxyConnectionManager(address));
            mount.Server = "ftp.example.com";
            mount.Port = 2121;
            mount.Username = "alice";
            mount.Password = "secret";
            mount.Folder = "/backups";

            // A second instance with its own connection does the reading. This proves the values
            // came from the service and not from state held in the first object.
            var again = new WcfFtpMount(mount.Id, new ProxyConnectionManager(address));
            Assert.Equal("ftp.example.com", again.Server);
            Assert.Equal(2121, again.Port);
            Assert.Equal("alice", again.Username);
            Assert.Equal("secret", again.Password);
            Assert.Equal("/backups", again.Folder);
        }

        [Fact]
        public void MountNameNoteAndTypeAreWrittenToAndReadFromTheService()
        {
            var mount = new WcfFtpMount(Guid.NewGuid(), new ProxyConnectionManager(address));
            mount.Name = "Offsite";
            mount.Note = "weekly copy";

            Assert.Equal("Offsite", mount.Name);
            Assert.Equal("weekly copy", mount.Note);
            // The stub service always reports FTP as the type display name.
            Assert.Equal("FTP", mount.TypeDisplayName);
        }

        [Fact]
        public void MountsAreTheSameByIdAlone()
        {
            var proxy = new ProxyConnectionManager(address);
            var id = Guid.NewGuid();
            var mount = new WcfFtpMount(id, proxy);

            // Equality and hash code must depend on the id alone, not on which proxy instance a
            // mount holds.
            Assert.True(mount.Equals(new WcfFtpMount(id, new ProxyConnectionManager(address))));
            Assert.Equal(mount.GetHashCode(), new WcfFtpMount(id, proxy).GetHashCode());
            Assert.False(mount.Equals(new WcfFtpMount(Guid.NewGuid(), proxy)));
            // Comparing with null must give false rather than throw.
            Assert.False(mount.Equals(null));
        }

        [Fact]
        public void AServiceFaultReachesTheCallerAndLaterCallsGoThrough()
        {
            var proxy = new ProxyConnectionManager(address);
            var id = Guid.NewGuid();
            var mount = new WcfFtpMount(id, proxy);

            // The stub faults when reading a mount that has never been written. The message must
            // name the id, and the same proxy must still serve the set and get that follow.
            var fault = Assert.ThrowsAny<FaultException>(() => mount.Server);
            Assert.Contains(id.ToString(), fault.Message);
            mount.Server = "ftp.example.com";
            Assert.Equal("ftp.example.com", mount.Server);
        }

        [Fact]
        public void CallsGoThroughAgainAfterTheServiceRestarts()
        {
            var mount = new WcfFtpMount(Guid.NewGuid(), new ProxyConnectionManager(address));
            mount.Name = "before";
            // Host starts with an empty service, so the restart drops every stored mount. The
            // mount's connection was opened to the old host.
            host.Close();
            host = Stubs.MountService.Host(address);

            try
            {
                // The first call after the restart may fail with a communication or timeout error.
                // Only one retry is allowed, and it must succeed.
                mount.Name = "after";
            }
            catch (Exception e) when (e is CommunicationException || e is TimeoutException)
            {
                mount.Name = "after";
            }
            // The set after the restart created the mount again in the new host, so this read
            // finds it.
            Assert.Equal("after", mount.Name);
        }
    }
}
