/*
 * Adds to the common mount contract the FTP connection settings a mount needs.
 */
namespace QuavaVex.PersistPro.Model
{
    public interface IFtpMount : IMount
    {
        string Server { get; set; }
        int Port { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        string Folder { get; set; }
    }
}
