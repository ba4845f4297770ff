// Stand-in for the Jabra .NET SDK (Jabra.NET.Sdk.Core.Types): device and log types.
using Jabra.NET.Sdk.Modules.CallControl;

namespace Jabra.NET.Sdk.Core.Types
{
	public class DeviceId
	{
		public DeviceId(string id)
		{
			Id = id;
		}

		public string Id { get; }

		public override string ToString()
		{
			return Id;
		}
	}

	public enum DeviceType
	{
		Headset,
		Speakerphone
	}

	public interface IDevice
	{
		DeviceId Id { get; }

		string Name { get; }

		int ProductId { get; }

		string SerialNumber { get; }

		DeviceType Type { get; }
	}

	/// <summary>
	/// A headset that a test plugs in through ConnectedDevices.
	/// </summary>
	public class Device : IDevice
	{
		public Device(string id, string name, int productId, string serialNumber = "", bool supportsCallControl = true, DeviceType type = DeviceType.Headset)
		{
			Id = new DeviceId(id);
			Name = name;
			ProductId = productId;
			SerialNumber = serialNumber;
			SupportsCallControl = supportsCallControl;
			Type = type;
		}

		public DeviceId Id { get; }

		public string Name { get; }

		public int ProductId { get; }

		public string SerialNumber { get; }

		public DeviceType Type { get; }

		public bool SupportsCallControl { get; }

		/// <summary>
		/// The call control that was created for this device last.
		/// </summary>
		public CallControl? CallControl { get; internal set; }
	}

	public enum LogLevel
	{
		Error,
		Warning,
		Information,
		Debug
	}

	public class LogEvent
	{
		public LogEvent(LogLevel level, string message)
		{
			Level = level;
			Message = message;
		}

		public LogLevel Level { get; }

		public string Message { get; }
	}
}
