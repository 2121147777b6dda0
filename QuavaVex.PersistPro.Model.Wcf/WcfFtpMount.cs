/*
 * Stands for one FTP mount held by a remote service, identified by a Guid and reached through
 * ProxyConnectionManager.Perform. Every property except Id is forwarded as its own remote call
 * keyed by that Guid. Nothing is cached, so each read returns the service's current value and each
 * write takes effect there at once. Equality and hashing depend only on the Guid.
 */
using System;
using QuavaVex.PersistPro.WcfProxy;

namespace QuavaVex.PersistPro.Model.Wcf
{
    public class WcfFtpMount : IFtpMount
    {
        /// <summary>
        /// The only state held locally; Id returns it without a remote call.
        /// </summary>
        private Guid MountId { get; set; }
        private ProxyConnectionManager Proxy { get; set; }

        public WcfFtpMount(Guid id, ProxyConnectionManager proxy)
        {
            MountId = id;
            Proxy = proxy;
        }

        /// <summary>
        /// Any IFtpMount with the same Id counts as equal, even a different wrapper instance.
        /// Otherwise, including null, this falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            var mount = obj as IFtpMount;
            if (mount != null && mount.Id == Id)
                return true;
            return base.Equals(obj);
        }

        /// <summary>
        /// Uses only Id, so it stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #region IFtpMount members

        public string Server
        {
            get { return Proxy.Perform(x => x.FtpMountGetServer(Id)); }
            set { Proxy.Perform(x => x.FtpMountSetServer(Id, value)); }
        }

        public int Port
        {
            get { return Proxy.Perform(x => x.FtpMountGetPort(Id)); }
            set { Proxy.Perform(x => x.FtpMountSetPort(Id, value)); }
        }

        public string Username
        {
            get { return Proxy.Perform(x => x.FtpMountGetUsername(Id)); }
            set { Proxy.Perform(x => x.FtpMountSetUsername(Id, value)); }
        }

        public string Password
        {
            get { return Proxy.Perform(x => x.FtpMountGetPassword(Id)); }
            set { Proxy.Perform(x => x.FtpMountSetPassword(Id, value)); }
        }

        public string Folder
        {
            get { return Proxy.Perform(x => x.FtpMountGetFolder(Id)); }
            set { Proxy.Perform(x => x.FtpMountSetFolder(Id, value)); }
        }

        #endregion

        #region IMount members

        public Guid Id
        {
            get { return MountId; }
        }

        public string Name
        {
            get { return Proxy.Perform(x => x.MountGetName(Id)); }
            set { Proxy.Perform(x => x.MountSetName(Id, value)); }
        }

        public string Note
        {
            get { return Proxy.Perform(x => x.MountGetNote(Id)); }
            set { Proxy.Perform(x => x.MountSetNote(Id, value)); }
        }

        /// <summary>
        /// Read-only, so no setter is forwarded to the service.
        /// </summary>
        public string TypeDisplayName
        {
            get { return Proxy.Perform(x => x.MountGetTypeDisplayName(Id)); }
        }

        #endregion
    }
}
