/*
 * Defines the WCF contract through which each mount property is read or written as its own remote
 * call, keyed by the mount's Guid. The FtpMount operations carry the IFtpMount settings and the
 * Mount operations the shared IMount properties. The type display name has only a getter, as in
 * IMount.
 */
using System;
using System.ServiceModel;

namespace QuavaVex.PersistPro.WcfProxy
{
    [ServiceContract]
    public interface IMountService
    {
        /// <summary>
        /// Each getter returns one value per round trip, so reading a whole mount costs one call
        /// per property.
        /// </summary>
        [OperationContract]
        string FtpMountGetServer(Guid id);

        [OperationContract]
        void FtpMountSetServer(Guid id, string value);

        [OperationContract]
        int FtpMountGetPort(Guid id);

        [OperationContract]
        void FtpMountSetPort(Guid id, int value);

        [OperationContract]
        string FtpMountGetUsername(Guid id);

        [OperationContract]
        void FtpMountSetUsername(Guid id, string value);

        [OperationContract]
        string FtpMountGetPassword(Guid id);

        [OperationContract]
        void FtpMountSetPassword(Guid id, string value);

        [OperationContract]
        string FtpMountGetFolder(Guid id);

        [OperationContract]
        void FtpMountSetFolder(Guid id, string value);

        [OperationContract]
        string MountGetName(Guid id);

        [OperationContract]
        void MountSetName(Guid id, string value);

        [OperationContract]
        string MountGetNote(Guid id);

        [OperationContract]
        void MountSetNote(Guid id, string value);

        [OperationContract]
        string MountGetTypeDisplayName(Guid id);
    }
}
