using System;
using System.ServiceModel;

namespace QuavaVex.PersistPro.WcfProxy
{
    public class ProxyConnectionManager
    {
        private EndpointAddress Address { get; set; }
        private ChannelFactory<IMountService> Factory { get; set; }
        private IMountService Channel { get; set; }

        /// <summary>
        /// The address is the service's net.tcp address; nothing connects until the first call.
        /// </summary>
        public ProxyConnectionManager(string address)
        {
            Address = new EndpointAddress(address);
        }

        /// <summary>
        /// Makes one call on the kept connection, opening it first if there is none. A fault that the
        /// service answers with leaves the connection as it is; any other failure drops it, factory
        /// included, so that the next call opens a fresh one. The error reaches the caller either way.
        /// </summary>
        public T Perform<T>(Func<IMountService, T> call)
        {
            if (Channel == null)
            {
                Factory = new ChannelFactory<IMountService>(new NetTcpBinding(SecurityMode.None), Address);
                Channel = Factory.CreateChannel();
            }
            try
            {
                return call(Channel);
            }
            catch (FaultException)
            {
                throw;
            }
            catch
            {
                ((ICommunicationObject)Channel).Abort();
                Factory.Abort();
                Channel = null;
                Factory = null;
                throw;
            }
        }

        public void Perform(Action<IMountService> call)
        {
            Perform<object>(x =>
            {
                call(x);
                return null;
            });
        }
    }
}
