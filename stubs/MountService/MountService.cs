// Stand-in for the product's background service, which is not part of these sources. It keeps
// FTP mounts in memory by id; a mount comes into being the first time one of its setters is called.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using QuavaVex.PersistPro.WcfProxy;

namespace Stubs
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class MountService : IMountService
    {
        private class FtpMount
        {
            public string Server, Username, Password, Folder, Name, Note;
            public int Port;
        }

        private readonly Dictionary<Guid, FtpMount> mounts = new Dictionary<Guid, FtpMount>();

        public static void Main(string[] args)
        {
            var address = args.Length > 0 ? args[0] : "net.tcp://localhost:8731/MountService";
            Host(address);
            Console.WriteLine("Mount service listening at " + address);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Opens a fresh service, holding no mounts, at the address; closing the host stops it.
        /// </summary>
        public static ServiceHost Host(string address)
        {
            var host = new ServiceHost(new MountService());
            host.Description.Behaviors.Find<ServiceBehaviorAttribute>().IncludeExceptionDetailInFaults = true;
            host.AddServiceEndpoint(typeof(IMountService), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            return host;
        }

        private T Get<T>(Guid id, Func<FtpMount, T> read)
        {
            lock (mounts)
            {
                FtpMount mount;
                if (!mounts.TryGetValue(id, out mount))
                    throw new FaultException("No mount with id " + id);
                return read(mount);
            }
        }

        private void Set(Guid id, Action<FtpMount> write)
        {
            lock (mounts)
            {
                FtpMount mount;
                if (!mounts.TryGetValue(id, out mount))
                    mounts[id] = mount = new FtpMount();
                write(mount);
            }
        }

        public string FtpMountGetServer(Guid id) { return Get(id, m => m.Server); }
        public void FtpMountSetServer(Guid id, string value) { Set(id, m => m.Server = value); }
        public int FtpMountGetPort(Guid id) { return Get(id, m => m.Port); }
        public void FtpMountSetPort(Guid id, int value) { Set(id, m => m.Port = value); }
        public string FtpMountGetUsername(Guid id) { return Get(id, m => m.Username); }
        public void FtpMountSetUsername(Guid id, string value) { Set(id, m => m.Username = value); }
        public string FtpMountGetPassword(Guid id) { return Get(id, m => m.Password); }
        public void FtpMountSetPassword(Guid id, string value) { Set(id, m => m.Password = value); }
        public string FtpMountGetFolder(Guid id) { return Get(id, m => m.Folder); }
        public void FtpMountSetFolder(Guid id, string value) { Set(id, m => m.Folder = value); }
        public string MountGetName(Guid id) { return Get(id, m => m.Name); }
        public void MountSetName(Guid id, string value) { Set(id, m => m.Name = value); }
        public string MountGetNote(Guid id) { return Get(id, m => m.Note); }
        public void MountSetNote(Guid id, string value) { Set(id, m => m.Note = value); }
        public string MountGetTypeDisplayName(Guid id) { return Get(id, m => "FTP"); }
    }
}
