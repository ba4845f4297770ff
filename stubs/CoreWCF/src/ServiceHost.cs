// Stand-in for the WCF service host (CoreWCF is not served): it keeps the service object and its
// endpoints in this process and opens no network listener, so other programs cannot reach it.
using System;
using System.Collections.Generic;

namespace CoreWCF
{
	public enum CommunicationState
	{
		Created,
		Opened,
		Closed
	}

	/// <summary>The TCP binding of an endpoint; the stand-in sends nothing over it.</summary>
	public class NetTcpBinding
	{
	}

	/// <summary>Hosts one service object under its base address.</summary>
	public class ServiceHost : IDisposable
	{
		private readonly List<(Type Contract, NetTcpBinding Binding, Uri Address)> _endpoints = new();

		public ServiceHost(object singletonInstance, params Uri[] baseAddresses)
		{
			SingletonInstance = singletonInstance ?? throw new ArgumentNullException(nameof(singletonInstance));
			BaseAddresses = baseAddresses;
		}

		public object SingletonInstance { get; }

		public IReadOnlyList<Uri> BaseAddresses { get; }

		public CommunicationState State { get; private set; } = CommunicationState.Created;

		/// <summary>The service object must implement the contract; the address is relative to the first base address.</summary>
		public void AddServiceEndpoint(Type implementedContract, NetTcpBinding binding, string address)
		{
			if (!implementedContract.IsInstanceOfType(SingletonInstance))
			{
				throw new InvalidOperationException($"The service does not implement {implementedContract.FullName}.");
			}

			var endpointAddress = BaseAddresses.Count > 0 ? new Uri(BaseAddresses[0], address) : new Uri(address);
			_endpoints.Add((implementedContract, binding, endpointAddress));
		}

		public void Open()
		{
			if (State != CommunicationState.Created)
			{
				throw new InvalidOperationException($"The host cannot be opened in state {State}.");
			}

			if (_endpoints.Count == 0)
			{
				throw new InvalidOperationException("The host has no endpoint.");
			}

			State = CommunicationState.Opened;
		}

		public void Close()
		{
			State = CommunicationState.Closed;
		}

		public void Dispose()
		{
			Close();
		}
	}
}
